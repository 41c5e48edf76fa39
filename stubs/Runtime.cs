// Stand-in for Mono.Android's JNI layer and the Java VM under it: a handle is an index into one heap
// of Java-side objects, classes and method ids; Java reaches an app's own objects through the
// handlers that their [Register] connectors name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Android.Runtime
{
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer,
		TransferLocalRef,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public struct JValue
	{
		internal long value;

		public JValue (int value)
		{
			this.value = value;
		}

		public JValue (IJavaObject value)
		{
			this.value = (long) (value?.Handle ?? IntPtr.Zero);
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged in this stub, while Mono.Android wraps it so that
		/// exceptions thrown in the handler are passed back to Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv
	{
		static readonly List<object> heap = new () { null };
		static readonly Dictionary<object, IntPtr> ids = new ();
		internal static readonly Dictionary<IntPtr, IJavaObject> peers = new ();

		internal static IntPtr Add (object value)
		{
			heap.Add (value);
			return heap.Count - 1;
		}

		// One handle for each class and method, as JNI gives.
		static IntPtr Id (object value) => ids.TryGetValue (value, out IntPtr id) ? id : ids [value] = Add (value);

		public static IntPtr FindClass (string name, ref IntPtr cache)
		{
			if (cache == IntPtr.Zero)
				cache = Id (typeof (JNIEnv).Assembly.GetType (name.Replace ('/', '.'), true));
			return cache;
		}

		public static IntPtr GetObjectClass (IntPtr handle) => Id (heap [(int) handle].GetType ());

		/// <summary>
		/// Ids here depend only on name and signature, so the class is ignored and a method no
		/// class has still gets an id; JNI method ids belong to a class, and Mono.Android throws
		/// NoSuchMethodError for a missing one.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr klass, string name, string signature) => Id ((name, signature));

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value?.Handle ?? IntPtr.Zero;

		public static IntPtr StartCreateInstance (IntPtr klass, IntPtr ctor, JValue [] args) =>
			Add (RuntimeHelpers.GetUninitializedObject ((Type) heap [(int) klass]));

		// A managed subclass gets the Java class of its nearest bound base.
		public static IntPtr StartCreateInstance (Type type, string signature, JValue [] args)
		{
			while (type.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw != true)
				type = type.BaseType;
			IntPtr klass = IntPtr.Zero;
			return StartCreateInstance (FindClass (type.GetCustomAttribute<RegisterAttribute> (false).Name, ref klass), IntPtr.Zero, args);
		}

		public static void FinishCreateInstance (IntPtr handle, IntPtr klass, IntPtr ctor, JValue [] args) =>
			FinishCreateInstance (handle, "", args);

		public static void FinishCreateInstance (IntPtr handle, string signature, JValue [] args)
		{
			object instance = heap [(int) handle];
			var ctor = instance.GetType ().GetConstructors ().First (c => c.GetParameters ().Length == args.Length);
			ctor.Invoke (instance, Convert (ctor.GetParameters (), args));
		}

		public static void CallVoidMethod (IntPtr handle, IntPtr method, params JValue [] args) => Call (handle, method, true, args);
		public static int CallIntMethod (IntPtr handle, IntPtr method, params JValue [] args) => (int) Call (handle, method, true, args);
		public static long CallLongMethod (IntPtr handle, IntPtr method, params JValue [] args) => Call (handle, method, true, args);
		public static bool CallBooleanMethod (IntPtr handle, IntPtr method, params JValue [] args) => Call (handle, method, true, args) != 0;
		public static IntPtr CallObjectMethod (IntPtr handle, IntPtr method, params JValue [] args) => (IntPtr) Call (handle, method, true, args);
		public static void CallNonvirtualVoidMethod (IntPtr handle, IntPtr klass, IntPtr method, params JValue [] args) => Call (handle, method, false, args);
		public static int CallNonvirtualIntMethod (IntPtr handle, IntPtr klass, IntPtr method, params JValue [] args) => (int) Call (handle, method, false, args);
		public static bool CallNonvirtualBooleanMethod (IntPtr handle, IntPtr klass, IntPtr method, params JValue [] args) => Call (handle, method, false, args) != 0;
		public static IntPtr CallNonvirtualObjectMethod (IntPtr handle, IntPtr klass, IntPtr method, params JValue [] args) => (IntPtr) Call (handle, method, false, args);

		// A virtual call on an app's own object runs the handler of its registered member;
		// every other call runs the Java object's own method.
		static long Call (IntPtr handle, IntPtr method, bool virtual_call, JValue [] args)
		{
			var (name, signature) = ((string, string)) heap [(int) method];
			Type type = peers.GetValueOrDefault (handle)?.GetType ();
			if (virtual_call && type != null && type.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw != true) {
				foreach (var m in type.GetInterfaces ().Prepend (type).SelectMany (t => t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))) {
					var register = m.GetCustomAttribute<RegisterAttribute> ();
					if (register?.Name != name || register.Signature != signature)
						continue;
					string [] connector = register.Connector.Split (':');
					Type declaring = connector.Length > 1 ? Type.GetType (connector [1], true) : m.GetBaseDefinition ().DeclaringType;
					var handler = (Delegate) declaring.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
					var handlerArgs = Convert (handler.Method.GetParameters ().Skip (2).ToArray (), args);
					return ToValue (handler.DynamicInvoke (handlerArgs.Prepend (handle).Prepend (IntPtr.Zero).ToArray ()));
				}
			}
			object target = heap [(int) handle];
			MethodInfo java = target.GetType ().GetMethod (name);
			return ToValue (java.Invoke (target, Convert (java.GetParameters (), args)));
		}

		static object [] Convert (ParameterInfo [] parameters, JValue [] args) =>
			parameters.Select ((p, i) => p.ParameterType == typeof (IntPtr) ? (IntPtr) args [i].value
				: p.ParameterType == typeof (int) ? (int) args [i].value : heap [(int) args [i].value]).ToArray ();

		static long ToValue (object result) => result switch {
			null => 0,
			IntPtr handle => (long) handle,
			IJavaObject peer => (long) peer.Handle,
			_ => System.Convert.ToInt64 (result),
		};
	}
}

namespace Java.Lang
{
	using Android.Runtime;

	public class Object : IJavaObject
	{
		// An app's own object is its own Java peer.
		public Object ()
		{
			SetHandle (JNIEnv.Add (this), JniHandleOwnership.DoNotTransfer);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			JNIEnv.peers [value] = this;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) => GetObject<T> (handle, transfer);

		/// <summary>
		/// A handle with no registered peer gives null here, whereas Mono.Android creates a new
		/// managed wrapper for it.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) => (T) JNIEnv.peers.GetValueOrDefault (handle);

		/// <summary>
		/// Only unregisters the peer in this stub: Handle keeps its value, while Mono.Android
		/// releases the reference and sets Handle to zero.
		/// </summary>
		public void Dispose () => JNIEnv.peers.Remove (Handle);
	}
}

namespace Java.Interop
{
	public sealed class JavaTypeParametersAttribute : System.Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters)
		{
		}
	}
}
