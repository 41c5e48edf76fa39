/*
 * Declares a managed interface for a Java object that reports a RecyclerView's orientation as an
 * int and whether its layout is reversed. Each member is tied to its Java method by name and
 * descriptor, and the attributes name an invoker type.
 */
using System;

using Android.Runtime;
using AndroidX.RecyclerView.Widget;

namespace Lorletra.StickyHeadersRecyclerview.Util
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorletra.stickyheadersrecyclerview.util']/interface[@name='OrientationProvider']"
	[Register("com/lorletra/stickyheadersrecyclerview/util/OrientationProvider", "", "Lorletra.StickyHeadersRecyclerview.Util.IOrientationProviderInvoker")]
	public partial interface IOrientationProvider : IJavaObject, IDisposable
	{
		/// <summary>
		/// The orientation comes straight from Java as an int and is not mapped to any managed
		/// enum.
		/// </summary>
		[Register ("getOrientation", "(Landroidx/recyclerview/widget/RecyclerView;)I", "GetGetOrientation_Landroid_support_v7_widget_RecyclerView_Handler:Lorletra.StickyHeadersRecyclerview.Util.IOrientationProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
		int GetOrientation (RecyclerView p0);

		[Register ("isReverseLayout", "(Landroidx/recyclerview/widget/RecyclerView;)Z", "GetIsReverseLayout_Landroid_support_v7_widget_RecyclerView_Handler:Lorletra.StickyHeadersRecyclerview.Util.IOrientationProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
		bool IsReverseLayout (RecyclerView p0);
	}
}
