/*
 * Binds a Java audio stretcher interface with one method, which takes an input ShortBuffer, an
 * output ShortBuffer and a channel count. IAudioStretcherInvoker forwards managed calls to a Java
 * implementation. Its constructor checks the instance type and keeps a global reference to the
 * instance's class, and Stretch looks up the method ID on first use, then calls it with a
 * three-slot JValue array. n_Stretch runs the other way: it resolves managed peers for the Java
 * this and both buffers, then calls the managed Stretch.
 */
using System;
using Android.Runtime;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Stretch
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/stretch/AudioStretcher", "", "TelvaVo.TranscoderLib.Stretch.IAudioStretcherInvoker")]
	public interface IAudioStretcher : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		[global::Android.Runtime.Register("stretch", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;I)V", "GetStretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_IHandler:TelvaVo.TranscoderLib.Stretch.IAudioStretcherInvoker, Dalvilio.Transcoder")]
		void Stretch(ShortBuffer input, ShortBuffer output, int channels);
	}

	[Register("com/telvavo/transcoder/stretch/AudioStretcher", DoNotGenerateAcw = true)]
	internal class IAudioStretcherInvoker : Java.Lang.Object, IAudioStretcher
	{
		/// <summary>
		/// Supplies the JNI type of the Java interface for the instance-of check in Validate.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/stretch/AudioStretcher", typeof(IAudioStretcherInvoker));

		private IntPtr class_ref;

		private static Delegate cb_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I;
		/// <summary>
		/// Per-instance method ID for stretch. It stays IntPtr.Zero until the first managed call.
		/// </summary>
		private IntPtr id_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I;

		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		public static IAudioStretcher GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IAudioStretcher>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.stretch.AudioStretcher"));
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
		/// Validate runs as part of the base constructor call, so a Java object of the wrong type
		/// fails with InvalidCastException before class_ref is taken.
		/// </summary>
		public IAudioStretcherInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		private static Delegate GetStretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_IHandler()
		{
			if (cb_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I == null)
			{
				// Built once and shared by all instances, because the field is static.
				cb_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLI_V(n_Stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I));
			}
			return cb_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I;
		}

		private static void n_Stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I(IntPtr jnienv, IntPtr native__this, IntPtr native_input, IntPtr native_output, int channels)
		{
			IAudioStretcher audioStretcher = GetObject<IAudioStretcher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The buffers are wrapped as peers of the caller's Java objects rather than copied, so
			// the implementation works on the same buffers Java passed in.
			ShortBuffer input = GetObject<ShortBuffer>(native_input, JniHandleOwnership.DoNotTransfer);
			ShortBuffer output = GetObject<ShortBuffer>(native_output, JniHandleOwnership.DoNotTransfer);
			audioStretcher.Stretch(input, output, channels);
		}

		public unsafe void Stretch(ShortBuffer input, ShortBuffer output, int channels)
		{
			if (id_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I == IntPtr.Zero)
			{
				id_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I = JNIEnv.GetMethodID(class_ref, "stretch", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;I)V");
			}
			// Arguments go in the Java signature's order: input, output, then channels as a JNI
			// int. A null buffer is sent as a null reference.
			JValue* args = stackalloc JValue[3];
			args[0] = new JValue(input == null ? IntPtr.Zero : input.Handle);
			args[1] = new JValue(output == null ? IntPtr.Zero : output.Handle);
			args[2] = new JValue(channels);
			JNIEnv.CallVoidMethod(Handle, id_stretch_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_I, args);
		}
	}
}
