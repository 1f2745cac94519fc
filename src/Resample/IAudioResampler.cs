/*
 * Binds a Java resampler interface for calls in both directions. IAudioResamplerInvoker turns a
 * managed Resample on a Java object into a JNI call. The static native handler turns a Java call
 * on a managed implementation into a managed Resample. Unlike the remixer binding, it exposes no
 * constants.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Resample
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/resample/AudioResampler", "", "TelvaVo.TranscoderLib.Resample.IAudioResamplerInvoker")]
	public interface IAudioResampler : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// Interleaved 16-bit samples of the given channel count, from the input rate to the output rate.
		/// </summary>
		[global::Android.Runtime.Register("resample", "(Ljava/nio/ShortBuffer;ILjava/nio/ShortBuffer;II)V", "GetResample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_IIHandler:TelvaVo.TranscoderLib.Resample.IAudioResamplerInvoker, Dalvilio.Transcoder")]
		void Resample(ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels);
	}

	[Register("com/telvavo/transcoder/resample/AudioResampler", DoNotGenerateAcw = true)]
	internal class IAudioResamplerInvoker : Java.Lang.Object, IAudioResampler
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/resample/AudioResampler", typeof(IAudioResamplerInvoker));

		private IntPtr class_ref;

		/// <summary>
		/// Made at most once, lazily, by the handler getter below, which the runtime reaches
		/// through the connector string on Resample's Register attribute.
		/// </summary>
		private static Delegate cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II;
		private IntPtr id_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II;

		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Returns the instance's cached class rather than the interface's, matching the class the
		/// method id is looked up on.
		/// </summary>
		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		public static IAudioResampler GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IAudioResampler>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			// java_class_ref is the interface's class, so any object implementing it passes.
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.resample.AudioResampler"));
			}
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			if (class_ref != IntPtr.Zero)
			{
				JNIEnv.DeleteGlobalRef(class_ref);
			}
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Validate runs as the base constructor's argument, before any JNI use of the handle.
		/// </summary>
		public IAudioResamplerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		private static Delegate GetResample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_IIHandler()
		{
			if (cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II == null)
			{
				// The delegate's shape, PPLILII_V, must match the Java signature's argument order,
				// or the native call would read the wrong values.
				cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLILII_V(n_Resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II));
			}
			return cb_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II;
		}

		/// <summary>
		/// Rates and the channel count arrive as plain ints; only the buffers and this need
		/// wrapping.
		/// </summary>
		private static void n_Resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II(IntPtr jnienv, IntPtr native__this, IntPtr native_inputBuffer, int inputSampleRate, IntPtr native_outputBuffer, int outputSampleRate, int channels)
		{
			IAudioResampler audioResampler = GetObject<IAudioResampler>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ShortBuffer inputBuffer = GetObject<ShortBuffer>(native_inputBuffer, JniHandleOwnership.DoNotTransfer);
			ShortBuffer outputBuffer = GetObject<ShortBuffer>(native_outputBuffer, JniHandleOwnership.DoNotTransfer);
			audioResampler.Resample(inputBuffer, inputSampleRate, outputBuffer, outputSampleRate, channels);
		}

		public unsafe void Resample(ShortBuffer inputBuffer, int inputSampleRate, ShortBuffer outputBuffer, int outputSampleRate, int channels)
		{
			if (id_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II == IntPtr.Zero)
			{
				id_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II = JNIEnv.GetMethodID(class_ref, "resample", "(Ljava/nio/ShortBuffer;ILjava/nio/ShortBuffer;II)V");
			}
			// Slots follow the signature's order. Resampling 44100 Hz stereo to 22050 Hz puts the
			// input buffer, 44100, the output buffer, 22050 and 2 in slots 0 to 4.
			JValue* args = stackalloc JValue[5];
			args[0] = new JValue(inputBuffer == null ? IntPtr.Zero : inputBuffer.Handle);
			args[1] = new JValue(inputSampleRate);
			args[2] = new JValue(outputBuffer == null ? IntPtr.Zero : outputBuffer.Handle);
			args[3] = new JValue(outputSampleRate);
			args[4] = new JValue(channels);
			JNIEnv.CallVoidMethod(Handle, id_resample_Ljava_nio_ShortBuffer_ILjava_nio_ShortBuffer_II, args);
		}
	}
}
