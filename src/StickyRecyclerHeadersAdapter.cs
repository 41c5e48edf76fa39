using System;

using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Java.Interop;

namespace Lorletra.StickyHeadersRecyclerview
{
	/// <summary>
	/// An adapter that can provide sticky headers for items.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorletra.stickyheadersrecyclerview']/interface[@name='StickyRecyclerHeadersAdapter']"
	[Register("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter", "", "Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker")]
	[JavaTypeParameters(new string[] { "VH extends android.support.v7.widget.RecyclerView.ViewHolder" })]
	public partial interface IStickyRecyclerHeadersAdapter : IJavaObject, IDisposable
	{
		// The Register strings map each member to its Java method and JNI signature; they must
		// match the Java interface exactly.
		int ItemCount {
			[Register ("getItemCount", "()I", "GetGetItemCountHandler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")] get;
		}

		// Items that return the same value here share one header.
		[Register ("getHeaderId", "(I)J", "GetGetHeaderId_IHandler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
		long GetHeaderId (int position);

		// The JNI signature uses the androidx ViewHolder type, so the Java side must be built
		// against androidx, not the v7 support library.
		[Register ("onBindHeaderViewHolder", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V", "GetOnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_IHandler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
		void OnBindHeaderViewHolder (RecyclerView.ViewHolder holder, int position);

		// Called with the parent view group to create a header holder, which is then filled by
		// OnBindHeaderViewHolder.
		[Register ("onCreateHeaderViewHolder", "(Landroid/view/ViewGroup;)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;", "GetOnCreateHeaderViewHolder_Landroid_view_ViewGroup_Handler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
		RecyclerView.ViewHolder OnCreateHeaderViewHolder (Android.Views.ViewGroup parent);
	}
}
