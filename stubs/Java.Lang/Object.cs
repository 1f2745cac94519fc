// Stand-in for Mono.Android's Java.Lang.Object: a managed peer of one Java-side object, found by its handle.
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang;

public class Object : IJavaObject, IJavaPeerable
{
	/// <summary>A caller's own subclass, or a stand-in: the object is its own Java-side object.</summary>
	public Object () => Handle = JavaVm.Register (this);

	/// <summary>Wraps an existing Java-side object; a zero handle is set later, by the binding's constructor.</summary>
	public Object (IntPtr handle, JniHandleOwnership transfer)
	{
		if (handle != IntPtr.Zero)
			SetHandle (handle, transfer);
	}

	public IntPtr Handle { get; private set; }

	public JniObjectReference PeerReference => new (Handle);

	public virtual JniPeerMembers? JniPeerMembers => null;

	protected virtual IntPtr ThresholdClass => IntPtr.Zero;

	protected virtual Type ThresholdType => typeof (Object);

	protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
	{
		Handle = value;
		JavaVm.Attach (value, this);
	}

	public void Dispose ()
	{
		Dispose (true);
		GC.SuppressFinalize (this);
	}

	protected virtual void Dispose (bool disposing) { }

	public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		=> GetObject<T> (handle, transfer);

	/// <summary>The handle's peer when it is a T; else a new wrapper (for an interface, the invoker that its
	/// Register names; for an abstract class, T + "Invoker"), which becomes the peer.</summary>
	public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
	{
		if (handle == IntPtr.Zero)
			return null;
		if (JavaVm.PeerOf (handle) is T peer)
			return peer;
		var type = typeof (T);
		var wrapper = type.IsInterface ? type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ()!.Connector!, true)!
			: type.IsAbstract ? type.Assembly.GetType (type.FullName + "Invoker", true)!
			: type;
		var constructor = wrapper.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, [typeof (IntPtr), typeof (JniHandleOwnership)])!;
		return (T) constructor.Invoke (BindingFlags.DoNotWrapExceptions, null, [handle, transfer], null);
	}
}
