// Stand-in for the parts of Mono.Android's Android.Runtime that the binding calls: Register, the JNIEnv
// calls of the interface invokers, and the peer members, over the stand-in VM (JavaVm).
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime;

[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
public sealed class RegisterAttribute (string name) : Attribute
{
	public RegisterAttribute (string name, string signature, string connector) : this (name)
	{
		Signature = signature;
		Connector = connector;
	}

	public string Name { get; } = name;
	public string? Signature { get; }
	/// <summary>On a method: its handler, "GetXHandler" or "GetXHandler:Type, Assembly". On an interface: its invoker type.</summary>
	public string? Connector { get; }
	public bool DoNotGenerateAcw { get; set; }
}

public interface IJavaObject : IDisposable
{
	IntPtr Handle { get; }
}

public enum JniHandleOwnership
{
	DoNotTransfer = 0,
	TransferLocalRef = 1,
	TransferGlobalRef = 2,
}

/// <summary>One JNI argument of the JNIEnv calls: the same eight bytes as JniArgumentValue.</summary>
[StructLayout (LayoutKind.Explicit, Size = 8)]
public struct JValue
{
	[FieldOffset (0)] bool z;
	[FieldOffset (0)] int i;
	[FieldOffset (0)] long j;
	[FieldOffset (0)] IntPtr l;

	public JValue (bool value) { this = default; z = value; }
	public JValue (int value) { this = default; i = value; }
	public JValue (long value) { this = default; j = value; }
	public JValue (IntPtr value) { this = default; l = value; }
}

public static class JNINativeWrapper
{
	/// <summary>
	/// Returns the delegate unchanged in this stub; Mono.Android wraps it so managed exceptions are
	/// caught before they reach Java.
	/// </summary>
	public static Delegate CreateDelegate (Delegate dlg) => dlg;
}

public class XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : JniPeerMembers (jniPeerTypeName, managedPeerType);

/// <summary>Local and global references are the one handle, so nothing is counted or deleted.</summary>
public static unsafe class JNIEnv
{
	public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => JavaVm.IsInstanceOf (obj, clazz);

	public static string GetClassNameFromInstance (IntPtr obj) => JavaVm.Resolve (obj)!.GetType ().FullName!;

	public static IntPtr GetObjectClass (IntPtr obj) => JavaVm.ClassHandle (JavaVm.Resolve (obj)!.GetType ());

	public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

	public static void DeleteLocalRef (IntPtr jobject) { }

	public static void DeleteGlobalRef (IntPtr jobject) { }

	/// <summary>
	/// Ignores kls and looks nothing up in this stub, so it never fails; Mono.Android throws when
	/// the class has no such method.
	/// </summary>
	public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JavaVm.ToHandle (new JavaVm.JavaMethod (name, signature));

	public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => CallVoidMethod (jobject, jmethod, null);

	public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVm.Invoke (jobject, jmethod, parms);

	public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => CallBooleanMethod (jobject, jmethod, null);

	public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool) JavaVm.Invoke (jobject, jmethod, parms)!;

	public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => CallIntMethod (jobject, jmethod, null);

	public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (int) JavaVm.Invoke (jobject, jmethod, parms)!;

	public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) => CallLongMethod (jobject, jmethod, null);

	public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (long) JavaVm.Invoke (jobject, jmethod, parms)!;

	public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => CallObjectMethod (jobject, jmethod, null);

	public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (IntPtr) JavaVm.Invoke (jobject, jmethod, parms)!;

	public static IntPtr ToLocalJniHandle (IJavaObject? value) => value?.Handle ?? IntPtr.Zero;

	public static IntPtr NewArray (double[]? array) => JavaVm.ToHandle (array);

	/// <summary>
	/// Ignores transfer and element_type in this stub; Mono.Android copies the Java array into a
	/// new managed array.
	/// </summary>
	public static Array? GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => (Array?) JavaVm.Resolve (array_ptr);
}
