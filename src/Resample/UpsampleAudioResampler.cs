/*
 * Wraps a Java resampler so managed code can create it and call its resample method, and so Java
 * can call back into managed code. A managed call to Resample packs five arguments and invokes the
 * Java method virtually. A call from Java reaches n_Resample through the handler named in
 * Resample's Register attribute. That callback wraps the raw handles and dispatches to the virtual
 * Resample. InterfaceConsts reads three static resampler fields through the same _members table.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Resample {
	[Register ("com/telvavo/transcoder/resample/UpsampleAudioResampler", DoNotGenerateAcw=true)]
	public class UpsampleAudioResampler : global::Java.Lang.Object, IAudioResampler {


		[Register (".ctor", "()V", "")]
		public unsafe UpsampleAudioResampler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java object is already attached to this instance, no second Java object is
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";

			// Creating the object for GetType() lets a managed subclass get its own Java peer. The
			// handle is set before FinishCreateInstance runs the "()V" constructor.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Holds the callback delegate, built on the first request and reused after that.
		/// </summary>
		static Delegate? cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II;
#pragma warning disable 0169
		static Delegate GetResample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_IIHandler ()
		{
			if (cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II == null)
				cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILII_V) n_Resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II);
			return cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II;
		}

		/// <summary>
		/// Java still owns these references for the whole call, so they are wrapped with
		/// DoNotTransfer instead of being taken over.
		/// </summary>
		static void n_Resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II (IntPtr jnienv, IntPtr native__this, IntPtr native_inputBuffer, int inputSampleRate, IntPtr native_outputBuffer, int outputSampleRate, int channels)
		{
			UpsampleAudioResampler? __this = global::Java.Lang.Object.GetObject<UpsampleAudioResampler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Nio.ShortBuffer? inputBuffer = global::Java.Lang.Object.GetObject<global::Java.Nio.ShortBuffer> (native_inputBuffer, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Nio.ShortBuffer? outputBuffer = global::Java.Lang.Object.GetObject<global::Java.Nio.ShortBuffer> (native_outputBuffer, JniHandleOwnership.DoNotTransfer)!;
			__this.Resample (inputBuffer, inputSampleRate, outputBuffer, outputSampleRate, channels);
		}
#pragma warning restore 0169

		[Register ("resample", "(Ljava/nio/ShortBuffer;ILjava/nio/ShortBuffer;II)V", "GetResample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_IIHandler")]
		public unsafe virtual void Resample (global::Java.Nio.ShortBuffer? inputBuffer, int inputSampleRate, global::Java.Nio.ShortBuffer? outputBuffer, int outputSampleRate, int channels)
		{
			const string __id = "resample.(Ljava/nio/ShortBuffer;ILjava/nio/ShortBuffer;II)V";
			try {
				// The five slots follow the signature (ShortBuffer, int, ShortBuffer, int, int). A
				// null buffer is passed as a zero handle, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (inputBuffer == null ? IntPtr.Zero : ((global::Java.Lang.Object) inputBuffer).Handle);
				__args [1] = new JniArgumentValue (inputSampleRate);
				__args [2] = new JniArgumentValue (outputBuffer == null ? IntPtr.Zero : ((global::Java.Lang.Object) outputBuffer).Handle);
				__args [3] = new JniArgumentValue (outputSampleRate);
				__args [4] = new JniArgumentValue (channels);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// These calls keep the buffer wrappers, and so their handles, alive until the Java
				// call returns.
				GC.KeepAlive (inputBuffer);
				GC.KeepAlive (outputBuffer);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/resample/UpsampleAudioResampler", typeof (UpsampleAudioResampler));

		/// <summary>
		/// Gives the base object this class's lookup table instead of the one for Java.Lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is consistent with Java.")]
		public static class InterfaceConsts {

			[Register ("DOWNSAMPLE")]
			public static IAudioResampler Downsample {
				get {
					// The part after the dot is the field's JNI type, AudioResampler. The field is
					// still resolved through this class's _members.
					const string __id = "DOWNSAMPLE.Lcom/telvavo/transcoder/resample/AudioResampler;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<IAudioResampler> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PASSTHROUGH")]
			public static IAudioResampler Passthrough {
				get {
					const string __id = "PASSTHROUGH.Lcom/telvavo/transcoder/resample/AudioResampler;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<IAudioResampler> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("UPSAMPLE")]
			public static IAudioResampler Upsample {
				get {
					const string __id = "UPSAMPLE.Lcom/telvavo/transcoder/resample/AudioResampler;";
					var __ret = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<IAudioResampler> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		/// Together with ThresholdClass, reports this class's managed type and Java class to the
		/// base object.
		/// </summary>
		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives internal code the Java class handle without going through an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer value states whether the wrapper takes
		/// ownership of that reference.
		/// </summary>
		protected UpsampleAudioResampler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
