// Stand-in for the parts of Java.Interop that the binding calls: peer members that run Java-side methods,
// fields and constructors by name and JNI signature through the stand-in VM (JavaVm).
using Android.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Java.Interop;

public interface IJavaPeerable
{
	JniObjectReference PeerReference { get; }
}

/// <summary>
/// Carries only the handle in this stub; Java.Interop's JniObjectReference also records whether the
/// reference is local, global or weak global.
/// </summary>
public readonly struct JniObjectReference (IntPtr handle)
{
	public IntPtr Handle { get; } = handle;
}

/// <summary>One JNI argument; every kind shares the same eight bytes, read back by the signature.</summary>
[StructLayout (LayoutKind.Explicit, Size = 8)]
public struct JniArgumentValue
{
	[FieldOffset (0)] bool z;
	[FieldOffset (0)] int i;
	[FieldOffset (0)] long j;
	[FieldOffset (0)] float f;
	[FieldOffset (0)] IntPtr l;

	public JniArgumentValue (bool value) { this = default; z = value; }
	public JniArgumentValue (int value) { this = default; i = value; }
	public JniArgumentValue (long value) { this = default; j = value; }
	public JniArgumentValue (float value) { this = default; f = value; }
	public JniArgumentValue (IntPtr value) { this = default; l = value; }
}

public class JniType (string name)
{
	public JniObjectReference PeerReference => new (JavaVm.ClassHandle (JavaVm.ClassType (name)));
}

public class JniPeerMembers
{
	public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
	{
		JniPeerTypeName = jniPeerTypeName;
		ManagedPeerType = managedPeerType;
		JniPeerType = new JniType (jniPeerTypeName);
		InstanceMethods = new JniInstanceMethods (this);
		InstanceFields = new JniInstanceFields ();
		StaticFields = new JniStaticFields (this);
	}

	internal string JniPeerTypeName { get; }
	public Type ManagedPeerType { get; }
	public JniType JniPeerType { get; }
	public JniInstanceMethods InstanceMethods { get; }
	public JniInstanceFields InstanceFields { get; }
	public JniStaticFields StaticFields { get; }
}

public unsafe class JniInstanceMethods (JniPeerMembers members)
{
	/// <summary>Allocates the Java object of the members' class; FinishCreateInstance runs its constructor.</summary>
	public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		=> new (JavaVm.ToHandle (RuntimeHelpers.GetUninitializedObject (JavaVm.ClassType (members.JniPeerTypeName))));

	public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		=> JavaVm.Construct (self.PeerReference.Handle, constructorSignature, parameters);

	public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> JavaVm.Invoke (self.PeerReference.Handle, encodedMember, parameters);

	public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> (bool) JavaVm.Invoke (self.PeerReference.Handle, encodedMember, parameters)!;

	public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> new ((IntPtr) JavaVm.Invoke (self.PeerReference.Handle, encodedMember, parameters)!);

	public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> (int) JavaVm.Invoke (self.PeerReference.Handle, encodedMember, parameters)!;

	// Nonvirtual and abstract calls land on the same Java-side method: the Java side never calls back into an override.
	public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> InvokeVirtualVoidMethod (encodedMember, self, parameters);

	public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> InvokeVirtualBooleanMethod (encodedMember, self, parameters);

	public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> InvokeVirtualVoidMethod (encodedMember, self, parameters);

	public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		=> InvokeVirtualBooleanMethod (encodedMember, self, parameters);
}

public class JniInstanceFields
{
	public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => new (JavaVm.ToHandle (Get (encodedMember, self)));

	public long GetInt64Value (string encodedMember, IJavaPeerable self) => (long) Get (encodedMember, self)!;

	public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => (bool) Get (encodedMember, self)!;

	public void SetValue (string encodedMember, IJavaPeerable self, long value) => Set (encodedMember, self, value);

	public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Set (encodedMember, self, value);

	static object? Get (string encodedMember, IJavaPeerable self)
	{
		var java = JavaVm.Resolve (self.PeerReference.Handle)!;
		return JavaVm.Field (java, encodedMember).GetValue (java);
	}

	static void Set (string encodedMember, IJavaPeerable self, object value)
	{
		var java = JavaVm.Resolve (self.PeerReference.Handle)!;
		JavaVm.Field (java, encodedMember).SetValue (java, value);
	}
}

public class JniStaticFields (JniPeerMembers members)
{
	public JniObjectReference GetObjectValue (string encodedMember)
		=> new (JavaVm.StaticField (JavaVm.ClassType (members.JniPeerTypeName), encodedMember));
}
