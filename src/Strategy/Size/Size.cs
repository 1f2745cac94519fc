/*
 * Gives managed code a peer for a small Java value class holding a width and a height. The public
 * constructor creates a new Java instance through _members. The properties read each dimension
 * over JNI on every access, and nothing is cached on the managed side. The internal constructor
 * wraps a Java instance handed over by the runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Strategy.Size {

	/// <summary>
	/// Binds the library's own size class (not android.util.Size), which an IResizer reads and makes. The Java
	/// class is final, so its members are called nonvirtually and register no connector.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/strategy/size/Size", DoNotGenerateAcw=true)]
	public sealed class Size : global::Java.Lang.Object {

		[Register (".ctor", "(II)V", "")]
		public unsafe Size (int width, int height) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the peer was created for an existing Java object, so
			// no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (width);
			__args [1] = new JniArgumentValue (height);
			// Creates the instance with the (II)V constructor, binds its handle to this peer, then
			// finishes construction with the same arguments.
			var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}

		public unsafe int Width {
			[Register ("getWidth", "()I", "")]
			get {
				// Each read crosses into Java; the id string pairs the method name with its
				// signature.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getWidth.()I", this, null);
			}
		}

		public unsafe int Height {
			[Register ("getHeight", "()I", "")]
			get {
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getHeight.()I", this, null);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/strategy/size/Size", typeof (Size));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Size (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
