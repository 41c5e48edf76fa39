/*
 * Wraps a Java class that reports a RecyclerView's orientation and whether its layout is reversed,
 * and lets managed subclasses override both answers. The constructor either creates a plain Java
 * instance or, for a managed subclass, a Java peer of that subclass. Calls from C# reach Java
 * through cached method IDs. Calls from Java into an overriding subclass arrive through static
 * handler delegates and n_ methods that rebuild managed objects from raw handles.
 */
using System;

using Android.Runtime;
using AndroidX.RecyclerView.Widget;

namespace Lorletra.StickyHeadersRecyclerview.Util
{
	[Register("com/lorletra/stickyheadersrecyclerview/util/LinearLayoutOrientationProvider", DoNotGenerateAcw = true)]
	public partial class LinearLayoutOrientationProvider : Java.Lang.Object, IOrientationProvider
	{
		/// <summary>
		/// This holds the cached handle of the Java class. FindClass fills it on the first read of
		/// class_ref and returns it on every later read.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static Delegate cb_getOrientation_Landroid_support_v7_widget_RecyclerView_;
		static IntPtr id_getOrientation_Landroid_support_v7_widget_RecyclerView_;
		static Delegate cb_isReverseLayout_Landroid_support_v7_widget_RecyclerView_;
		static IntPtr id_isReverseLayout_Landroid_support_v7_widget_RecyclerView_;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/lorletra/stickyheadersrecyclerview/util/LinearLayoutOrientationProvider", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where Java inheritance meets managed inheritance
		/// for this type, and the two call methods compare the runtime type against ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (LinearLayoutOrientationProvider); }
		}

		/// <summary>
		/// This constructor is used when Java hands an existing object to managed code, and
		/// transfer decides whether the wrapper owns the reference.
		/// </summary>
		protected LinearLayoutOrientationProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public LinearLayoutOrientationProvider () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a derived constructor has created the Java
			// object, so nothing more is done.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own
			// registered type so that Java-side calls reach its overrides. Creation is split into
			// start and finish steps around SetHandle, so the wrapper holds the handle before
			// construction completes.
			if (GetType () != typeof (LinearLayoutOrientationProvider)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// Otherwise this exact Java class is built with its no-argument constructor, and that
			// constructor's ID is cached in a static field shared by all instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// The Register attribute on GetOrientation names this method, which is how Java calls get
		/// routed to the managed override.
		/// </summary>
		static Delegate GetGetOrientation_Landroid_support_v7_widget_RecyclerView_Handler ()
		{
			if (cb_getOrientation_Landroid_support_v7_widget_RecyclerView_ == null)
				cb_getOrientation_Landroid_support_v7_widget_RecyclerView_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetOrientation_Landroid_support_v7_widget_RecyclerView_);
			return cb_getOrientation_Landroid_support_v7_widget_RecyclerView_;
		}

		static int n_GetOrientation_Landroid_support_v7_widget_RecyclerView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both the peer and the RecyclerView are fetched without taking ownership of the
			// references that Java passed in.
			LinearLayoutOrientationProvider __this = global::Java.Lang.Object.GetObject<LinearLayoutOrientationProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			RecyclerView p0 = global::Java.Lang.Object.GetObject<RecyclerView> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetOrientation (p0);
		}

		[Register ("getOrientation", "(Landroidx/recyclerview/widget/RecyclerView;)I", "GetGetOrientation_Landroid_support_v7_widget_RecyclerView_Handler")]
		public virtual int GetOrientation (RecyclerView p0)
		{
			if (id_getOrientation_Landroid_support_v7_widget_RecyclerView_ == IntPtr.Zero)
				id_getOrientation_Landroid_support_v7_widget_RecyclerView_ = JNIEnv.GetMethodID (class_ref, "getOrientation", "(Landroidx/recyclerview/widget/RecyclerView;)I");
			JValue [] __args = new JValue [] { new JValue (p0) };
			// When the runtime type is exactly this class, a virtual Java call is enough. A
			// subclass whose override calls base reaches the nonvirtual branch, so Java runs this
			// class's own getOrientation instead of dispatching back to the override and
			// recursing.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_getOrientation_Landroid_support_v7_widget_RecyclerView_, __args);
			return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOrientation", "(Landroidx/recyclerview/widget/RecyclerView;)I"), __args);
		}

		static Delegate GetIsReverseLayout_Landroid_support_v7_widget_RecyclerView_Handler ()
		{
			if (cb_isReverseLayout_Landroid_support_v7_widget_RecyclerView_ == null)
				cb_isReverseLayout_Landroid_support_v7_widget_RecyclerView_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsReverseLayout_Landroid_support_v7_widget_RecyclerView_);
			return cb_isReverseLayout_Landroid_support_v7_widget_RecyclerView_;
		}

		static bool n_IsReverseLayout_Landroid_support_v7_widget_RecyclerView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			LinearLayoutOrientationProvider __this = global::Java.Lang.Object.GetObject<LinearLayoutOrientationProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			RecyclerView p0 = global::Java.Lang.Object.GetObject<RecyclerView> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.IsReverseLayout (p0);
		}

		[Register ("isReverseLayout", "(Landroidx/recyclerview/widget/RecyclerView;)Z", "GetIsReverseLayout_Landroid_support_v7_widget_RecyclerView_Handler")]
		public virtual bool IsReverseLayout (RecyclerView p0)
		{
			if (id_isReverseLayout_Landroid_support_v7_widget_RecyclerView_ == IntPtr.Zero)
				id_isReverseLayout_Landroid_support_v7_widget_RecyclerView_ = JNIEnv.GetMethodID (class_ref, "isReverseLayout", "(Landroidx/recyclerview/widget/RecyclerView;)Z");
			JValue [] __args = new JValue [] { new JValue (p0) };
			// The same dispatch rule as in GetOrientation applies here, so base calls from
			// subclasses take the nonvirtual branch.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_isReverseLayout_Landroid_support_v7_widget_RecyclerView_, __args);
			return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isReverseLayout", "(Landroidx/recyclerview/widget/RecyclerView;)Z"), __args);
		}
	}
}
