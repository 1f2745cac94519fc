/*
 * Gives managed code a peer for a Java VideoEncoderInput object built around an Android Surface.
 * The constructor passes the Surface handle to Java, OnFrame forwards a presentation time, and
 * Release forwards release. Each method has a static n_ callback that lets Java reach a managed
 * override.
 */
using Android.Runtime;
using Android.Views;
using Java.Interop;
using System;

namespace TelvaVo.TranscoderLib.Transcode.Internal
{

	[global::Android.Runtime.Register ("com/telvavo/transcoder/transcode/internal/VideoEncoderInput", DoNotGenerateAcw=true)]
	public class VideoEncoderInput : global::Java.Lang.Object {
		protected VideoEncoderInput (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoEncoderInput']/constructor[@name='VideoEncoderInput' and count(parameter)=1 and parameter[1][@type='android.view.Surface']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/view/Surface;)V", "")]
		public unsafe VideoEncoderInput (global::Android.Views.Surface surface) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java object is already attached, the constructor returns at once and the
			// surface argument is not used.
			if (Handle != IntPtr.Zero)
				return;

			try {

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null surface is sent as a zero handle, even though the parameter is declared
				// non-nullable.
				__args [0] = new JniArgumentValue (surface is null ? IntPtr.Zero : ((global::Java.Lang.Object) surface).Handle);
				JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/Surface;)V", this.GetType (), __args);
				SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/Surface;)V", this, __args);
			} finally {
				// Only the Surface's handle sits in the argument array, so the wrapper is held
				// alive until the Java constructor has finished.
				global::System.GC.KeepAlive (surface);
			}
		}

		static global::System.Delegate? cb_onFrame_J;
		#pragma warning disable 0169
		static global::System.Delegate GetOnFrame_JHandler ()
		{
			// The delegate is built once, on first request, and reused for every later
			// registration.
			if (cb_onFrame_J == null)
				cb_onFrame_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_OnFrame_J);
			return cb_onFrame_J;
		}

		static void n_OnFrame_J (IntPtr jnienv, IntPtr native__this, long presentationTimeUs)
		{
			// Java calls this with the frame's time; it finds the managed peer without taking over
			// the reference and calls its OnFrame.
			global::Java.Lang.Object.GetObject<VideoEncoderInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OnFrame (presentationTimeUs);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoEncoderInput']/method[@name='onFrame' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("onFrame", "(J)V", "GetOnFrame_JHandler")]
		public virtual unsafe void OnFrame (long presentationTimeUs)
		{
			// The long goes through unchanged; this code checks no range on it.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (presentationTimeUs);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onFrame.(J)V", this, __args);
		}

		static global::System.Delegate? cb_release;
		#pragma warning disable 0169
		static global::System.Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<VideoEncoderInput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Release ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoEncoderInput']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			// This forwards release only; the managed peer is left undisposed.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("release.()V", this, null);
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoEncoderInput); }
		}

		public override Java.Interop.JniPeerMembers? JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Caches the constructor and method IDs for this Java class, keyed by the encoded strings
		/// used above.
		/// </summary>
		private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/transcode/internal/VideoEncoderInput", typeof (VideoEncoderInput));
	}
}
