/*
 * Defines a managed interface for an adapter that reports an item count and a header id per
 * position, and that creates and binds header view holders. It also defines an invoker that links
 * the interface to Java in both directions. Managed code holding a Java adapter calls the
 * invoker's public members, which look up JNI method IDs on first use, cache them and call into
 * the Java object. Java code holding a managed implementation goes through static handler
 * delegates, each built once, whose n_ methods turn raw JNI handles back into managed objects
 * before calling the interface member.
 */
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
		int ItemCount {
			// The attribute sits on the getter because Java exposes the count as the method
			// getItemCount.
			[Register ("getItemCount", "()I", "GetGetItemCountHandler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")] get;
		}

		// The id comes back as a Java long, so the full 64-bit range is available.
		[Register ("getHeaderId", "(I)J", "GetGetHeaderId_IHandler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
		long GetHeaderId (int position);

		[Register ("onBindHeaderViewHolder", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V", "GetOnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_IHandler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
		void OnBindHeaderViewHolder (RecyclerView.ViewHolder holder, int position);

		[Register ("onCreateHeaderViewHolder", "(Landroid/view/ViewGroup;)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;", "GetOnCreateHeaderViewHolder_Landroid_view_ViewGroup_Handler:Lorletra.StickyHeadersRecyclerview.IStickyRecyclerHeadersAdapterInvoker, Lorletra.StickyHeadersRecyclerView")]
		RecyclerView.ViewHolder OnCreateHeaderViewHolder (Android.Views.ViewGroup parent);
	}

	// Wraps a Java adapter for managed callers, and holds the handlers through which Java reaches
	// a managed one.
	[Register ("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter", DoNotGenerateAcw = true)]
	internal partial class IStickyRecyclerHeadersAdapterInvoker : Java.Lang.Object, IStickyRecyclerHeadersAdapter
	{
		/// <summary>
		/// The handler delegates are static and are built lazily, so one delegate per callback
		/// serves every object of this type.
		/// </summary>
		static Delegate cb_getItemCount;
		static Delegate cb_getHeaderId_I;
		static Delegate cb_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I;
		static Delegate cb_onCreateHeaderViewHolder_Landroid_view_ViewGroup_;
		/// <summary>
		/// The Java class of the wrapped object is read once in the constructor and used for every
		/// method-ID lookup on this invoker.
		/// </summary>
		readonly IntPtr class_ref;
		/// <summary>
		/// Each method ID starts at IntPtr.Zero and is filled on the first call, so zero is the
		/// only sign that a lookup is still needed.
		/// </summary>
		IntPtr id_getItemCount;
		IntPtr id_getHeaderId_I;
		IntPtr id_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I;
		IntPtr id_onCreateHeaderViewHolder_Landroid_view_ViewGroup_;

		public IStickyRecyclerHeadersAdapterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			// The class is taken from the object's own handle, so lookups resolve against the
			// concrete Java class that implements the interface.
			class_ref = JNIEnv.GetObjectClass (handle);
		}

		static Delegate GetGetItemCountHandler ()
		{
			// The delegate is created on the first request, and later requests return the same
			// one.
			if (cb_getItemCount == null)
				cb_getItemCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetItemCount);
			return cb_getItemCount;
		}

		static int n_GetItemCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the calling Java frame, so
			// the managed peer must not take ownership of it or release it.
			IStickyRecyclerHeadersAdapter __this = Java.Lang.Object.GetObject<IStickyRecyclerHeadersAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ItemCount;
		}

		public int ItemCount {
			get {
				// For example, the first ItemCount read finds the ID at zero and looks it up, and
				// every later read goes straight to CallIntMethod.
				if (id_getItemCount == IntPtr.Zero)
					id_getItemCount = JNIEnv.GetMethodID (class_ref, "getItemCount", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getItemCount);
			}
		}

		static Delegate GetGetHeaderId_IHandler ()
		{
			if (cb_getHeaderId_I == null)
				cb_getHeaderId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetHeaderId_I);
			return cb_getHeaderId_I;
		}

		static long n_GetHeaderId_I (IntPtr jnienv, IntPtr native__this, int position)
		{
			IStickyRecyclerHeadersAdapter __this = Java.Lang.Object.GetObject<IStickyRecyclerHeadersAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetHeaderId (position);
		}

		public long GetHeaderId (int position)
		{
			if (id_getHeaderId_I == IntPtr.Zero)
				id_getHeaderId_I = JNIEnv.GetMethodID (class_ref, "getHeaderId", "(I)J");
			// The position is passed as a single JValue, and the Java long returns as a C# long
			// without conversion.
			return JNIEnv.CallLongMethod (Handle, id_getHeaderId_I, new JValue (position));
		}

		static Delegate GetOnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_IHandler ()
		{
			if (cb_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I == null)
				cb_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I);
			return cb_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I;
		}

		static void n_OnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I (IntPtr jnienv, IntPtr native__this, IntPtr native_holder, int position)
		{
			IStickyRecyclerHeadersAdapter __this = Java.Lang.Object.GetObject<IStickyRecyclerHeadersAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The holder is wrapped without taking ownership, just as the adapter is, because Java
			// still owns both references.
			RecyclerView.ViewHolder holder = Java.Lang.Object.GetObject<RecyclerView.ViewHolder> (native_holder, JniHandleOwnership.DoNotTransfer);
			__this.OnBindHeaderViewHolder (holder, position);
		}

		public void OnBindHeaderViewHolder (RecyclerView.ViewHolder holder, int position)
		{
			if (id_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I == IntPtr.Zero)
				id_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I = JNIEnv.GetMethodID (class_ref, "onBindHeaderViewHolder", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V");
			JNIEnv.CallVoidMethod (Handle, id_onBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_I, new JValue (holder), new JValue (position));
		}

		static Delegate GetOnCreateHeaderViewHolder_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_onCreateHeaderViewHolder_Landroid_view_ViewGroup_ == null)
				cb_onCreateHeaderViewHolder_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnCreateHeaderViewHolder_Landroid_view_ViewGroup_);
			return cb_onCreateHeaderViewHolder_Landroid_view_ViewGroup_;
		}

		static IntPtr n_OnCreateHeaderViewHolder_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent)
		{
			IStickyRecyclerHeadersAdapter __this = Java.Lang.Object.GetObject<IStickyRecyclerHeadersAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Android.Views.ViewGroup parent = Java.Lang.Object.GetObject<Android.Views.ViewGroup> (native_parent, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java its own local reference to the returned holder, so the
			// result stays valid after the managed wrapper is gone.
			return JNIEnv.ToLocalJniHandle (__this.OnCreateHeaderViewHolder (parent));
		}

		public RecyclerView.ViewHolder OnCreateHeaderViewHolder (Android.Views.ViewGroup parent)
		{
			if (id_onCreateHeaderViewHolder_Landroid_view_ViewGroup_ == IntPtr.Zero)
				id_onCreateHeaderViewHolder_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "onCreateHeaderViewHolder", "(Landroid/view/ViewGroup;)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;");
			// TransferLocalRef hands the local reference returned by Java to the new wrapper,
			// which then releases it, so the reference does not stay held in the JNI frame.
			return Java.Lang.Object.GetObject<RecyclerView.ViewHolder> (JNIEnv.CallObjectMethod (Handle, id_onCreateHeaderViewHolder_Landroid_view_ViewGroup_, new JValue (parent)), JniHandleOwnership.TransferLocalRef);
		}
	}
}
