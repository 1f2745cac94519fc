/*
 * Wraps a Java class in a managed peer so that .NET code can create instances and call its
 * two-argument validate method through JNI, and Java can call back into managed overrides of it.
 * The static _members table holds the Java class reference and the method lookups used by the
 * constructor, Validate and the class properties. Calls from Java arrive at n_Validate, which
 * resolves managed wrappers for the receiver and both arguments, then calls the virtual Validate.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Validator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.transcoder.validator']/class[@name='WriteAlwaysValidator']"
	[global::Android.Runtime.Register ("com/telvavo/transcoder/validator/WriteAlwaysValidator", DoNotGenerateAcw=true)]
	public class WriteAlwaysValidator : global::Java.Lang.Object, global::TelvaVo.TranscoderLib.Validator.IValidator {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.transcoder.validator']/class[@name='WriteAlwaysValidator']/constructor[@name='WriteAlwaysValidator' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe WriteAlwaysValidator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this peer, so a second one
			// is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than the fixed class lets a managed subclass get a Java
				// instance of its own registered type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The peer takes ownership of the local reference that JNI returned for the new
				// object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object allocated above, which must
				// already be bound by SetHandle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Caches the Java-to-managed callback delegate, which is built on first request and reused
		/// after that.
		/// </summary>
		static Delegate cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on Validate, so the runtime calls
		/// it to get the native entry point when Java dispatches validate to a managed override.
		/// </summary>
		static Delegate GetValidate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_Handler ()
		{
			if (cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_ == null)
				cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_);
			return cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_;
		}

		static bool n_Validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoStatus, IntPtr native_audioStatus)
		{
			// Finds the managed peer for the Java receiver without taking ownership of the JNI
			// reference, which stays with the caller.
			var __this = global::Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Validator.WriteAlwaysValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var videoStatus = global::Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Engine.TrackStatus> (native_videoStatus, JniHandleOwnership.DoNotTransfer);
			var audioStatus = global::Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Engine.TrackStatus> (native_audioStatus, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so an override in a managed subclass receives the Java call.
			bool __ret = __this.Validate (videoStatus, audioStatus);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.validator']/class[@name='WriteAlwaysValidator']/method[@name='validate' and count(parameter)=2 and parameter[1][@type='com.telvavo.transcoder.engine.TrackStatus'] and parameter[2][@type='com.telvavo.transcoder.engine.TrackStatus']]"
		[Register ("validate", "(Lcom/telvavo/transcoder/engine/TrackStatus;Lcom/telvavo/transcoder/engine/TrackStatus;)Z", "GetValidate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_Handler")]
		public virtual unsafe bool Validate (global::TelvaVo.TranscoderLib.Engine.TrackStatus videoStatus, global::TelvaVo.TranscoderLib.Engine.TrackStatus audioStatus)
		{
			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null status reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((videoStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoStatus).Handle);
				__args [1] = new JniArgumentValue ((audioStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) audioStatus).Handle);
				// The lookup key joins the Java method name and its JNI signature, in which the
				// trailing Z marks a boolean return.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("validate.(Lcom/telvavo/transcoder/engine/TrackStatus;Lcom/telvavo/transcoder/engine/TrackStatus;)Z", this, __args);
			} finally {
				// Keeps both arguments reachable until the JNI call returns, so that their handles
				// stay valid for the whole call.
				GC.KeepAlive (videoStatus);
				GC.KeepAlive (audioStatus);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/validator/WriteAlwaysValidator", typeof (WriteAlwaysValidator));

		internal static IntPtr class_ref {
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

		/// <summary>
		/// The runtime uses this to wrap an existing Java object, as GetObject does in n_Validate,
		/// and transfer says whether the peer owns that reference.
		/// </summary>
		protected WriteAlwaysValidator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
