/*
 * Lets managed code call a Java remixer and lets Java call a remixer written in C#. Managed calls
 * on a Java object go through IAudioRemixerInvoker. The invoker validates the handle, caches the
 * object's class and the method id, and calls remix over JNI. Calls from Java into a managed
 * implementation enter through the static handler, which wraps the JNI handles and forwards them
 * to Remix. The three static properties read the Java interface's constant fields.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Remix
{
	/// <summary>
	/// The third argument names the invoker type that wraps Java objects seen as this interface.
	/// </summary>
	[global::Android.Runtime.Register("com/telvavo/transcoder/remix/AudioRemixer", "", "TelvaVo.TranscoderLib.Remix.IAudioRemixerInvoker")]
	public interface IAudioRemixer : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/remix/AudioRemixer", typeof(IAudioRemixer));

		/// <summary>
		/// The interface constants are the remixers that AudioRemixer's obsolete members point to.
		/// </summary>
		[global::Android.Runtime.Register("DOWNMIX")]
		public static IAudioRemixer Downmix
		{
			get
			{
				const string __id = "DOWNMIX.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __v = _members.StaticFields.GetObjectValue(__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register("PASSTHROUGH")]
		public static IAudioRemixer Passthrough
		{
			get
			{
				const string __id = "PASSTHROUGH.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __v = _members.StaticFields.GetObjectValue(__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register("UPMIX")]
		public static IAudioRemixer Upmix
		{
			get
			{
				const string __id = "UPMIX.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __v = _members.StaticFields.GetObjectValue(__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Remixes the input's interleaved samples into the output's channel layout.
		/// </summary>
		[global::Android.Runtime.Register("remix", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;)V", "GetRemix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_Handler:TelvaVo.TranscoderLib.Remix.IAudioRemixerInvoker, Dalvilio.Transcoder")]
		void Remix(ShortBuffer inputBuffer, ShortBuffer outputBuffer);
	}

	/// <summary>
	/// DoNotGenerateAcw: no Java callable wrapper is generated, since the Java type already exists.
	/// </summary>
	[Register("com/telvavo/transcoder/remix/AudioRemixer", DoNotGenerateAcw = true)]
	internal class IAudioRemixerInvoker : Java.Lang.Object, IAudioRemixer
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/remix/AudioRemixer", typeof(IAudioRemixerInvoker));

		/// <summary>
		/// A global reference to the wrapped object's own class, held for the invoker's life and
		/// released in Dispose.
		/// </summary>
		private IntPtr class_ref;

		/// <summary>
		/// Static: one callback delegate serves every instance, and this field keeps it alive once
		/// made.
		/// </summary>
		private static Delegate cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_;
		/// <summary>
		/// Per instance, since it is looked up on that instance's class.
		/// </summary>
		private IntPtr id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_;

		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		public static IAudioRemixer GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IAudioRemixer>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			// Checked before the base constructor takes the handle, so a wrong object fails with
			// InvalidCastException and no peer is made.
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.remix.AudioRemixer"));
			}
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			// Deletes the global class reference once; zeroing it makes a second Dispose skip the
			// delete.
			if (class_ref != IntPtr.Zero)
			{
				JNIEnv.DeleteGlobalRef(class_ref);
			}
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public IAudioRemixerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// GetObjectClass yields a local reference, valid only for the current native frame, so
			// it is promoted to a global one and the local reference is freed at once.
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		private static Delegate GetRemix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_Handler()
		{
			if (cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ == null)
			{
				cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_Remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_));
			}
			return cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_;
		}

		/// <summary>
		/// Entry point when Java calls remix on a managed implementation; DoNotTransfer is used
		/// because the Java caller still owns these references.
		/// </summary>
		private static void n_Remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_inputBuffer, IntPtr native_outputBuffer)
		{
			IAudioRemixer audioRemixer = GetObject<IAudioRemixer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			ShortBuffer inputBuffer = GetObject<ShortBuffer>(native_inputBuffer, JniHandleOwnership.DoNotTransfer);
			ShortBuffer outputBuffer = GetObject<ShortBuffer>(native_outputBuffer, JniHandleOwnership.DoNotTransfer);
			audioRemixer.Remix(inputBuffer, outputBuffer);
		}

		public unsafe void Remix(ShortBuffer inputBuffer, ShortBuffer outputBuffer)
		{
			if (id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ == IntPtr.Zero)
			{
				// The method id is fetched on the first call and reused afterwards.
				id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ = JNIEnv.GetMethodID(class_ref, "remix", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;)V");
			}
			JValue* args = stackalloc JValue[2];
			// A null buffer reaches Java as a null reference.
			args[0] = new JValue(inputBuffer == null ? IntPtr.Zero : inputBuffer.Handle);
			args[1] = new JValue(outputBuffer == null ? IntPtr.Zero : outputBuffer.Handle);
			// A virtual JNI call, so the Java object's own remix implementation runs.
			JNIEnv.CallVoidMethod(Handle, id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_, args);
		}
	}
}
