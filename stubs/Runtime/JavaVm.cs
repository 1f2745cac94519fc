// Stand-in for the Java VM that Mono.Android reaches over JNI. One table of handles: each names a Java-side
// object (a class of this assembly, or a caller's own Java.Lang.Object) and its managed peer. Managed code
// runs Java-side methods by name and JNI signature; Java-side code reaches a caller's code only through the
// connectors that the binding registers, as on a device.
using System.Reflection;

namespace Android.Runtime;

static unsafe class JavaVm
{
	const BindingFlags Instance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	sealed class Entry (object java)
	{
		public readonly object Java = java;
		public Java.Lang.Object? Peer;
	}

	internal sealed record JavaClass (Type Type);

	internal sealed record JavaMethod (string Name, string Signature);

	static readonly object gate = new ();
	static readonly Dictionary<IntPtr, Entry> entries = [];
	static readonly Dictionary<object, IntPtr> handles = new (ReferenceEqualityComparer.Instance);
	static readonly Dictionary<Type, JavaClass> classes = [];
	static long last;

	/// <summary>The handle of a Java-side object, made on first use; a managed object's own handle otherwise.</summary>
	internal static IntPtr ToHandle (object? java)
	{
		switch (java) {
		case null: return IntPtr.Zero;
		case Java.Lang.Object o: return o.Handle;
		case JavaView view: return view.Target.Handle;
		}
		lock (gate)
			return handles.TryGetValue (java, out var handle) ? handle : Add (java);
	}

	/// <summary>A caller's own Java.Lang.Object, or a stand-in: it is its own Java-side object and its own peer.</summary>
	internal static IntPtr Register (Java.Lang.Object self)
	{
		lock (gate) {
			var handle = Add (self);
			entries [handle].Peer = self;
			return handle;
		}
	}

	static IntPtr Add (object java)
	{
		var handle = (IntPtr) (++last);
		entries [handle] = new Entry (java);
		handles [java] = handle;
		return handle;
	}

	static Entry EntryOf (IntPtr handle)
	{
		lock (gate)
			return entries.TryGetValue (handle, out var entry) ? entry : throw new ArgumentException ($"No Java object has handle {handle}.");
	}

	internal static object? Resolve (IntPtr handle) => handle == IntPtr.Zero ? null : EntryOf (handle).Java;

	internal static Java.Lang.Object? PeerOf (IntPtr handle) => handle == IntPtr.Zero ? null : EntryOf (handle).Peer;

	/// <summary>The first managed wrapper of a handle stays its peer.</summary>
	internal static void Attach (IntPtr handle, Java.Lang.Object peer)
	{
		var entry = EntryOf (handle);
		lock (gate)
			entry.Peer ??= peer;
	}

	/// <summary>The class of this assembly that a JNI name spells: package as namespace, '$' as a nested class.</summary>
	internal static Type ClassType (string jniName)
		=> typeof (JavaVm).Assembly.GetType (jniName.Replace ('/', '.').Replace ('$', '+'), true)!;

	internal static IntPtr ClassHandle (Type type)
	{
		lock (gate) {
			if (!classes.TryGetValue (type, out var javaClass))
				classes [type] = javaClass = new JavaClass (type);
			return ToHandle (javaClass);
		}
	}

	internal static bool IsInstanceOf (IntPtr handle, IntPtr classHandle)
		=> ((JavaClass) Resolve (classHandle)!).Type.IsInstanceOfType (Resolve (handle));

	/// <summary>Runs the Java-side method "name.(signature)" of the object, found by name and parameter count.</summary>
	internal static object? Invoke (IntPtr self, string encodedMember, void* parameters)
	{
		var (name, signature) = Split (encodedMember);
		var java = Resolve (self) ?? throw new NullReferenceException ($"{name} called on a null Java object.");
		var kinds = ParameterKinds (signature);
		var method = java.GetType ().GetMethods (Instance).First (m => m.Name == name && m.GetParameters ().Length == kinds.Length);
		var result = method.Invoke (java, BindingFlags.DoNotWrapExceptions, null, Decode (kinds, method.GetParameters (), parameters), null);
		return signature [signature.IndexOf (')') + 1] is 'L' or '[' ? ToHandle (result) : result;
	}

	internal static object? Invoke (IntPtr self, IntPtr methodId, void* parameters)
	{
		var method = (JavaMethod) Resolve (methodId)!;
		return Invoke (self, method.Name + "." + method.Signature, parameters);
	}

	/// <summary>Runs the Java constructor on an object that StartCreateInstance allocated.</summary>
	internal static void Construct (IntPtr self, string signature, void* parameters)
	{
		var java = Resolve (self)!;
		var kinds = ParameterKinds (signature);
		var constructor = java.GetType ().GetConstructors (Instance).First (c => c.GetParameters ().Length == kinds.Length);
		constructor.Invoke (java, BindingFlags.DoNotWrapExceptions, null, Decode (kinds, constructor.GetParameters (), parameters), null);
	}

	internal static FieldInfo Field (object java, string encodedMember)
		=> java.GetType ().GetField (Split (encodedMember).Name, Instance)!;

	/// <summary>A static field of the class, or of an interface that it implements.</summary>
	internal static IntPtr StaticField (Type type, string encodedMember)
	{
		var name = Split (encodedMember).Name;
		var field = type.GetInterfaces ().Prepend (type).Select (t => t.GetField (name, BindingFlags.Public | BindingFlags.Static)).First (f => f != null)!;
		return ToHandle (field.GetValue (null));
	}

	static (string Name, string Signature) Split (string encodedMember)
	{
		int dot = encodedMember.IndexOf ('.');
		return (encodedMember [..dot], encodedMember [(dot + 1)..]);
	}

	/// <summary>One letter a parameter: Z I J F D for the primitives, L for an object or an array.</summary>
	static char[] ParameterKinds (string signature)
	{
		var kinds = new List<char> ();
		for (int i = 1; signature [i] != ')'; i++) {
			char kind = signature [i];
			while (signature [i] == '[')
				i++;
			if (signature [i] == 'L')
				i = signature.IndexOf (';', i);
			kinds.Add (kind == '[' ? 'L' : kind);
		}
		return [.. kinds];
	}

	static object?[] Decode (char[] kinds, ParameterInfo[] parameters, void* values)
	{
		var decoded = new object? [kinds.Length];
		for (int i = 0; i < kinds.Length; i++) {
			byte* value = (byte*) values + 8 * i;
			decoded [i] = kinds [i] switch {
				'Z' => *value != 0,
				'I' => *(int*) value,
				'J' => *(long*) value,
				'F' => *(float*) value,
				'D' => *(double*) value,
				_ => JavaObject (*(IntPtr*) value, parameters [i].ParameterType),
			};
		}
		return decoded;
	}

	/// <summary>The Java-side object of a handle as the type that Java code expects: a caller's object that
	/// implements a binding interface, or a caller's subclass of a bound class, is seen through a view whose
	/// calls go through the connectors.</summary>
	internal static object? JavaObject (IntPtr handle, Type type)
	{
		var java = Resolve (handle);
		var peer = PeerOf (handle);
		return java is null || type.IsInstanceOfType (java) && (!type.IsInterface || peer is null || IsBinding (peer.GetType ()))
			? java : JavaView.Of (type, peer ?? (Java.Lang.Object) java);
	}

	/// <summary>Java-side code calls its own overridable method: when the object's peer is a caller's subclass
	/// that overrides it, the call goes to the override through the connector.</summary>
	internal static bool CallOverride (object java, string name, object?[] args, out object? result)
	{
		result = null;
		var peer = PeerOf (ToHandle (java));
		if (peer is null || Registration (peer.GetType (), name, args.Length) is not { } registration)
			return false;
		result = Connect (registration, peer.Handle, args);
		return true;
	}

	/// <summary>Where a caller's type implements the Java method: the binding's Register and the type that
	/// declares it, or null when the method is the binding's own and runs on the Java side.</summary>
	internal static (RegisterAttribute Register, Type Declaring)? Registration (Type peerType, string name, int count)
	{
		for (var type = peerType; type != typeof (Java.Lang.Object); type = type.BaseType!) {
			if (!IsBinding (type))
				continue;
			foreach (var method in type.GetMethods (Instance | BindingFlags.DeclaredOnly))
				if (Registered (method, name, count) is { } register)
					return Overrides (peerType, method) ? (register, type) : null;
		}
		foreach (var type in peerType.GetInterfaces ())
			foreach (var method in type.GetMethods ())
				if (Registered (method, name, count) is { } register)
					return (register, type);
		return null;
	}

	static RegisterAttribute? Registered (MethodInfo method, string name, int count)
		=> method.GetCustomAttribute<RegisterAttribute> () is { Connector.Length: > 0 } register && register.Name == name && method.GetParameters ().Length == count ? register : null;

	static bool IsBinding (Type type) => type.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw == true;

	static bool Overrides (Type peerType, MethodInfo method)
	{
		var slot = method.GetBaseDefinition ().MethodHandle;
		var implementation = peerType.GetMethods (Instance).First (m => m.GetBaseDefinition ().MethodHandle == slot);
		return !IsBinding (implementation.DeclaringType!);
	}

	/// <summary>Calls the delegate that the connector's Get...Handler returns, as JNI would: (jnienv, the
	/// object's handle, each argument as a handle or a primitive).</summary>
	internal static object? Connect ((RegisterAttribute Register, Type Declaring) registration, IntPtr self, object?[] args)
	{
		var connector = registration.Register.Connector!.Split (':', 2);
		var type = connector.Length > 1 ? Type.GetType (connector [1], true)! : registration.Declaring;
		var handler = (Delegate) type.GetMethod (connector [0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)!.Invoke (null, null)!;
		object?[] jniArgs = [IntPtr.Zero, self, .. args.Select (a => a is ValueType ? a : ToHandle (a))];
		return handler.Method.Invoke (handler.Target, BindingFlags.DoNotWrapExceptions, null, jniArgs, null);
	}
}

/// <summary>A typed view of a caller's object for Java-side code: each call goes through the binding's connector,
/// or runs on the Java side when a caller's subclass leaves the method alone.</summary>
public class JavaView : System.Reflection.DispatchProxy
{
	internal Java.Lang.Object Target { get; private set; } = null!;

	internal static object Of (Type type, Java.Lang.Object target)
	{
		var view = (JavaView) Create (type, typeof (JavaView));
		view.Target = target;
		return view;
	}

	protected override object? Invoke (MethodInfo? targetMethod, object?[]? args)
	{
		if (JavaVm.Registration (Target.GetType (), targetMethod!.Name, args!.Length) is not { } registration)
			return targetMethod.Invoke (JavaVm.Resolve (Target.Handle), BindingFlags.DoNotWrapExceptions, null, args, null);
		var result = JavaVm.Connect (registration, Target.Handle, args);
		return result is IntPtr handle && targetMethod.ReturnType != typeof (IntPtr) ? JavaVm.JavaObject (handle, targetMethod.ReturnType) : result;
	}
}
