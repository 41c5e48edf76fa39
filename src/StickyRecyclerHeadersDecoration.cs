/*
 * Exposes a Java item decoration to C# over JNI, so managed code can build it from a
 * sticky-headers adapter and call its three operations, and Java can call back into managed
 * overrides. Each outbound call looks up a JNI method ID once and caches it in a static field. It
 * then dispatches virtually when the object is exactly this type, or non-virtually against
 * ThresholdClass when it is a managed subclass. Inbound calls go through the Get...Handler
 * methods, which build a delegate to an n_ method on first use and cache it; that method finds the
 * managed peer for the native pointer and forwards to the public virtual method. All caches are
 * static, so every instance shares them.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using Lorletra.StickyHeadersRecyclerview;
using Java.Lang;

namespace Lorletra.StickyHeadersRecyclerview
{
	[Register("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersDecoration", DoNotGenerateAcw = true)]
	public partial class StickyRecyclerHeadersDecoration : RecyclerView.ItemDecoration
	{
        /// <summary>
        /// Filled by FindClass through the ref argument on the first read of class_ref, then
        /// reused.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Cached JNI method IDs stay IntPtr.Zero until their first lookup.
        /// </summary>
        static IntPtr id_ctor_Lcom_lorletra_stickyheadersrecyclerview_StickyRecyclerHeadersAdapter_;
        /// <summary>
        /// Cached callback delegates stay null until the runtime first asks for their handler.
        /// </summary>
        static Delegate cb_findHeaderPositionUnder_II;
        static IntPtr id_findHeaderPositionUnder_II;
        static Delegate cb_getHeaderView_Landroid_support_v7_widget_RecyclerView_I;
        static IntPtr id_getHeaderView_Landroid_support_v7_widget_RecyclerView_I;
        static Delegate cb_invalidateHeaders;
        static IntPtr id_invalidateHeaders;

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this wrapper takes over the given
        /// reference or leaves it with the caller.
        /// </summary>
        protected StickyRecyclerHeadersDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        //
        // Summary:
        //     This is an internal method used by the bindings runtime. In most cases, application
        //     developers should not use this method.
        internal new static IntPtr class_ref => JNIEnv.FindClass("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersDecoration", ref StickyRecyclerHeadersDecoration.java_class_handle);

        //
        // Summary:
        //     This is an internal method used by the bindings runtime. In most cases, application
        //     developers should not use this method.
        protected override IntPtr ThresholdClass
        {
            get
            {
                // The non-virtual calls below target this class, so they reach the Java
                // implementation and skip any managed override.
                return StickyRecyclerHeadersDecoration.class_ref;
            }
        }

        //
        // Summary:
        //     This is an internal method used by the bindings runtime. In most cases, application
        //     developers should not use this method.
        protected override Type ThresholdType
        {
            get
            {
                // Each call compares this with GetType() to decide between virtual and non-virtual
                // dispatch.
                return typeof(StickyRecyclerHeadersDecoration);
            }
        }

        [Register(".ctor", "(Lcom/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter;)V", "")]
        public StickyRecyclerHeadersDecoration(IStickyRecyclerHeadersAdapter adapter) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means a Java peer is already attached, so construction stops here
            // rather than creating a second Java object.
            if (base.Handle != IntPtr.Zero)
            {
                return;
            }
            // The same argument array must go to both the start and the finish step of creation.
            JValue[] args = new JValue[] { new JValue(adapter) };
            // A managed subclass gets its own Java peer, as in LinearLayoutOrientationProvider().
            if (GetType() != typeof(StickyRecyclerHeadersDecoration))
            {
                // Creating by managed type and signature makes the Java object an instance of the
                // subclass's own generated class rather than the base class.
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lcom/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter;)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(base.Handle, "(Lcom/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter;)V", args);
                return;
            }
            if (StickyRecyclerHeadersDecoration.id_ctor_Lcom_lorletra_stickyheadersrecyclerview_StickyRecyclerHeadersAdapter_ == IntPtr.Zero)
            {
                StickyRecyclerHeadersDecoration.id_ctor_Lcom_lorletra_stickyheadersrecyclerview_StickyRecyclerHeadersAdapter_ = JNIEnv.GetMethodID(StickyRecyclerHeadersDecoration.class_ref, "<init>", "(Lcom/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter;)V");
            }
            // StartCreateInstance allocates the object and this wrapper takes the local reference;
            // FinishCreateInstance then runs the constructor, so the two must run in this order.
            SetHandle(JNIEnv.StartCreateInstance(StickyRecyclerHeadersDecoration.class_ref, StickyRecyclerHeadersDecoration.id_ctor_Lcom_lorletra_stickyheadersrecyclerview_StickyRecyclerHeadersAdapter_, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(base.Handle, StickyRecyclerHeadersDecoration.class_ref, StickyRecyclerHeadersDecoration.id_ctor_Lcom_lorletra_stickyheadersrecyclerview_StickyRecyclerHeadersAdapter_, args);
        }

        private static Delegate GetFindHeaderPositionUnder_IIHandler()
        {
            if (StickyRecyclerHeadersDecoration.cb_findHeaderPositionUnder_II == null)
            {
                StickyRecyclerHeadersDecoration.cb_findHeaderPositionUnder_II = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, int, int>(StickyRecyclerHeadersDecoration.n_FindHeaderPositionUnder_II));
            }
            return StickyRecyclerHeadersDecoration.cb_findHeaderPositionUnder_II;
        }

        /// <summary>
        /// Java reaches this through the registered handler; DoNotTransfer leaves the incoming
        /// reference with the JNI call frame.
        /// </summary>
        private static int n_FindHeaderPositionUnder_II(IntPtr jnienv, IntPtr native__this, int x, int y)
        {
            StickyRecyclerHeadersDecoration __this = Java.Lang.Object.GetObject<StickyRecyclerHeadersDecoration>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FindHeaderPositionUnder(x, y);
        }

        [Register("findHeaderPositionUnder", "(II)I", "GetFindHeaderPositionUnder_IIHandler")]
        public virtual int FindHeaderPositionUnder(int x, int y)
        {
            if (StickyRecyclerHeadersDecoration.id_findHeaderPositionUnder_II == IntPtr.Zero)
            {
                StickyRecyclerHeadersDecoration.id_findHeaderPositionUnder_II = JNIEnv.GetMethodID(StickyRecyclerHeadersDecoration.class_ref, "findHeaderPositionUnder", "(II)I");
            }
            JValue[] args = new JValue[] { new JValue(x), new JValue(y) };
            // Suppose a subclass overrides this method and calls base. A virtual Java call would
            // land back in n_FindHeaderPositionUnder_II and the override, recursing without end,
            // so subclasses take the non-virtual branch instead.
            if (GetType() == ThresholdType)
            {
                return JNIEnv.CallIntMethod(base.Handle, StickyRecyclerHeadersDecoration.id_findHeaderPositionUnder_II, args);
            }
            // Unlike the exact-type branch, this ID is looked up on every call and is not cached.
            return JNIEnv.CallNonvirtualIntMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "findHeaderPositionUnder", "(II)I"), args);
        }

        private static Delegate GetGetHeaderView_Landroid_support_v7_widget_RecyclerView_IHandler()
        {
            if (StickyRecyclerHeadersDecoration.cb_getHeaderView_Landroid_support_v7_widget_RecyclerView_I == null)
            {
                StickyRecyclerHeadersDecoration.cb_getHeaderView_Landroid_support_v7_widget_RecyclerView_I = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, int, IntPtr>(StickyRecyclerHeadersDecoration.n_GetHeaderView_Landroid_support_v7_widget_RecyclerView_I));
            }
            return StickyRecyclerHeadersDecoration.cb_getHeaderView_Landroid_support_v7_widget_RecyclerView_I;
        }

        private static IntPtr n_GetHeaderView_Landroid_support_v7_widget_RecyclerView_I(IntPtr jnienv, IntPtr native__this, IntPtr native_parent, int position)
        {
            StickyRecyclerHeadersDecoration __this = Java.Lang.Object.GetObject<StickyRecyclerHeadersDecoration>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The parent view is wrapped without taking over its reference, which still belongs to
            // the Java caller.
            RecyclerView parent = GetObject<RecyclerView>(native_parent, JniHandleOwnership.DoNotTransfer);
            // The managed View becomes a new local reference, which Java receives as the method's
            // return value.
            return JNIEnv.ToLocalJniHandle(__this.GetHeaderView(parent, position));
        }

        [Register("getHeaderView", "(Landroidx/recyclerview/widget/RecyclerView;I)Landroid/view/View;", "GetGetHeaderView_Landroid_support_v7_widget_RecyclerView_IHandler")]
        public virtual View GetHeaderView(RecyclerView parent, int position)
        {
            if (StickyRecyclerHeadersDecoration.id_getHeaderView_Landroid_support_v7_widget_RecyclerView_I == IntPtr.Zero)
            {
                StickyRecyclerHeadersDecoration.id_getHeaderView_Landroid_support_v7_widget_RecyclerView_I = JNIEnv.GetMethodID(StickyRecyclerHeadersDecoration.class_ref, "getHeaderView", "(Landroidx/recyclerview/widget/RecyclerView;I)Landroid/view/View;");
            }
            JValue[] args = new JValue[] { new JValue(parent), new JValue(position) };
            IntPtr result;
            // Same dispatch rule as FindHeaderPositionUnder: virtual for the exact type,
            // non-virtual against ThresholdClass for subclasses.
            if (GetType() == ThresholdType)
            {
                result = JNIEnv.CallObjectMethod(base.Handle, StickyRecyclerHeadersDecoration.id_getHeaderView_Landroid_support_v7_widget_RecyclerView_I, args);
            }
            else
            {
                result = JNIEnv.CallNonvirtualObjectMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHeaderView", "(Landroidx/recyclerview/widget/RecyclerView;I)Landroid/view/View;"), args);
            }
            // TransferLocalRef gives the wrapper ownership of the local reference that the Java
            // call returned.
            return GetObject<View>(result, JniHandleOwnership.TransferLocalRef);
        }

        private static Delegate GetInvalidateHeadersHandler()
        {
            if (StickyRecyclerHeadersDecoration.cb_invalidateHeaders == null)
            {
                StickyRecyclerHeadersDecoration.cb_invalidateHeaders = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(StickyRecyclerHeadersDecoration.n_InvalidateHeaders));
            }
            return StickyRecyclerHeadersDecoration.cb_invalidateHeaders;
        }

        private static void n_InvalidateHeaders(IntPtr jnienv, IntPtr native__this)
        {
            StickyRecyclerHeadersDecoration __this = Java.Lang.Object.GetObject<StickyRecyclerHeadersDecoration>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Takes no arguments and returns nothing, so only the peer lookup is needed before
            // forwarding.
            __this.InvalidateHeaders();
        }

        [Register("invalidateHeaders", "()V", "GetInvalidateHeadersHandler")]
        public virtual void InvalidateHeaders()
        {
            if (StickyRecyclerHeadersDecoration.id_invalidateHeaders == IntPtr.Zero)
            {
                StickyRecyclerHeadersDecoration.id_invalidateHeaders = JNIEnv.GetMethodID(StickyRecyclerHeadersDecoration.class_ref, "invalidateHeaders", "()V");
            }
            // Uses the same exact-type test, which keeps a subclass override that calls base from
            // re-entering itself through n_InvalidateHeaders.
            if (GetType() == ThresholdType)
            {
                JNIEnv.CallVoidMethod(base.Handle, StickyRecyclerHeadersDecoration.id_invalidateHeaders);
            }
            else
            {
                JNIEnv.CallNonvirtualVoidMethod(base.Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "invalidateHeaders", "()V"));
            }
        }
	}
}
