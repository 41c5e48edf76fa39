/*
 * Declares the managed face of a Java header-provider interface. Each member is tied to its Java
 * method by name and JNI descriptor, and the type attribute names an invoker type that carries
 * calls between managed code and the Java object.
 */
using System;

using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace Lorletra.StickyHeadersRecyclerview.Caching
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorletra.stickyheadersrecyclerview.caching']/interface[@name='HeaderProvider']"
	[Register("com/lorletra/stickyheadersrecyclerview/caching/HeaderProvider", "", "Lorletra.StickyHeadersRecyclerview.Caching.IHeaderProviderInvoker")]
	public partial interface IHeaderProvider : IJavaObject, IDisposable
	{
		/// <summary>
		/// The descriptor must match the Java method exactly, because JNI finds methods by that
		/// name and signature pair.
		/// </summary>
		[Register ("getHeader", "(Landroidx/recyclerview/widget/RecyclerView;I)Landroid/view/View;", "GetGetHeader_Landroid_support_v7_widget_RecyclerView_IHandler:Lorletra.StickyHeadersRecyclerview.Caching.IHeaderProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
		View GetHeader (RecyclerView p0, int p1);

		[Register ("invalidate", "()V", "GetInvalidateHandler:Lorletra.StickyHeadersRecyclerview.Caching.IHeaderProviderInvoker, Lorletra.StickyHeadersRecyclerView")]
		void Invalidate ();
	}
}
