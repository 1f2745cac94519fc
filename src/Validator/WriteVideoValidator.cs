/*
 * Binds a Java class to a managed peer so that .NET code can construct it and call its validate
 * method, which takes a video and an audio status and returns a boolean. Managed calls flow from
 * Validate through the shared _members lookup to JNI. Java calls enter through n_Validate, whose
 * delegate GetValidate…Handler builds once and caches. The protected handle constructor lets the
 * runtime wrap Java instances that already exist.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Validator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.transcoder.validator']/class[@name='WriteVideoValidator']"
	[global::Android.Runtime.Register ("com/telvavo/transcoder/validator/WriteVideoValidator", DoNotGenerateAcw=true)]
	public class WriteVideoValidator : global::Java.Lang.Object, global::TelvaVo.TranscoderLib.Validator.IValidator {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.transcoder.validator']/class[@name='WriteVideoValidator']/constructor[@name='WriteVideoValidator' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe WriteVideoValidator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This is an early exit for a peer that already has a Java object bound to it, for
			// example when it is created around an existing reference.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The signature "()V" selects the Java constructor that takes no arguments and
				// returns void.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef hands the new local reference to this peer instead of leaving
				// it with the caller.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// This field stays null until the runtime first asks for the handler.
		/// </summary>
		static Delegate cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_;
#pragma warning disable 0169
		static Delegate GetValidate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_Handler ()
		{
			// The null check makes creation lazy, so later calls return the same wrapped delegate.
			if (cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_ == null)
				cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_);
			return cb_validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_;
		}

		static bool n_Validate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoStatus, IntPtr native_audioStatus)
		{
			// DoNotTransfer leaves the incoming references owned by the JNI caller, so this method
			// does not release them.
			var __this = global::Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Validator.WriteVideoValidator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var videoStatus = global::Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Engine.TrackStatus> (native_videoStatus, JniHandleOwnership.DoNotTransfer);
			var audioStatus = global::Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Engine.TrackStatus> (native_audioStatus, JniHandleOwnership.DoNotTransfer);
			// The boolean from the managed Validate becomes the return value that Java receives.
			bool __ret = __this.Validate (videoStatus, audioStatus);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.validator']/class[@name='WriteVideoValidator']/method[@name='validate' and count(parameter)=2 and parameter[1][@type='com.telvavo.transcoder.engine.TrackStatus'] and parameter[2][@type='com.telvavo.transcoder.engine.TrackStatus']]"
		[Register ("validate", "(Lcom/telvavo/transcoder/engine/TrackStatus;Lcom/telvavo/transcoder/engine/TrackStatus;)Z", "GetValidate_Lcom_telvavo_transcoder_engine_TrackStatus_Lcom_telvavo_transcoder_engine_TrackStatus_Handler")]
		public virtual unsafe bool Validate (global::TelvaVo.TranscoderLib.Engine.TrackStatus videoStatus, global::TelvaVo.TranscoderLib.Engine.TrackStatus audioStatus)
		{
			try {
				// Two slots are used, one for each Java argument, in the same order as the
				// signature.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((videoStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoStatus).Handle);
				__args [1] = new JniArgumentValue ((audioStatus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) audioStatus).Handle);
				// The call is dispatched on this peer's Java object, so the Java class's validate,
				// or an override of it, produces the result.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("validate.(Lcom/telvavo/transcoder/engine/TrackStatus;Lcom/telvavo/transcoder/engine/TrackStatus;)Z", this, __args);
			} finally {
				// These calls stop the collector from finalizing the argument wrappers while Java
				// may still be using their handles.
				GC.KeepAlive (videoStatus);
				GC.KeepAlive (audioStatus);
			}
		}

		/// <summary>
		/// The Java class name and the managed type together key the method and field lookups for
		/// this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/validator/WriteVideoValidator", typeof (WriteVideoValidator));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the Java class handle that is resolved through _members, the same value that
		/// class_ref returns.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this to create a peer around a given Java reference without running
		/// the Java constructor.
		/// </summary>
		protected WriteVideoValidator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
