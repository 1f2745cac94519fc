/*
 * Gives managed code a peer for a Java AudioEngine object. The constructor builds the Java
 * instance from a decoder, an encoder, their output formats and time, stretch and resample
 * helpers. DrainDecoder and FeedEncoder pack their arguments into a JNI argument array and call
 * the Java method by name and signature through the shared _members cache. When a managed subclass
 * overrides either method, Java reaches the override through a static n_ callback, which finds the
 * managed peer and calls the virtual method.
 */
using System;
using Java.Interop;
using Java.Nio;

using TelvaVo.TranscoderLib.Internal;
using TelvaVo.TranscoderLib.Resample;
using TelvaVo.TranscoderLib.Time;
using TelvaVo.TranscoderLib.Stretch;
using Android.Media;
using Android.Runtime;

namespace TelvaVo.TranscoderLib.Transcode.Internal
{
	/// <summary>
	/// DoNotGenerateAcw stops the build from emitting a Java wrapper class, because the Java class
	/// named here already exists. The name must match the class name given to _members.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/transcode/internal/AudioEngine", DoNotGenerateAcw=true)]
	public class AudioEngine : global::Java.Lang.Object
	{
		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object; transfer decides
		/// whether this peer takes over the given reference.
		/// </summary>
		protected AudioEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference:
		//     path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='AudioEngine']/constructor[@name='AudioEngine' and count(parameter)=7 and parameter[1][@type='android.media.MediaCodec'] and parameter[2][@type='android.media.MediaFormat'] and parameter[3][@type='android.media.MediaCodec'] and parameter[4][@type='android.media.MediaFormat'] and parameter[5][@type='com.telvavo.transcoder.time.TimeInterpolator'] and parameter[6][@type='com.telvavo.transcoder.stretch.AudioStretcher'] and parameter[7][@type='com.telvavo.transcoder.resample.AudioResampler']]"
		[Register (".ctor", "(Landroid/media/MediaCodec;Landroid/media/MediaFormat;Landroid/media/MediaCodec;Landroid/media/MediaFormat;Lcom/telvavo/transcoder/time/TimeInterpolator;Lcom/telvavo/transcoder/stretch/AudioStretcher;Lcom/telvavo/transcoder/resample/AudioResampler;)V", "")]
		public unsafe AudioEngine (Android.Media.MediaCodec? decoder, Android.Media.MediaFormat? decoderOutputFormat, Android.Media.MediaCodec? encoder, Android.Media.MediaFormat? encoderOutputFormat, ITimeInterpolator? timeInterpolator, IAudioStretcher? audioStretcher, IAudioResampler? audioResampler)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, as when the runtime builds
			// this peer for an instance Java created, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// There are seven slots, one per Java constructor parameter in signature order. A
				// null argument goes in as a zero handle, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (decoder is null ? IntPtr.Zero : ((Java.Lang.Object) decoder).Handle);
				__args [1] = new JniArgumentValue (decoderOutputFormat is null ? IntPtr.Zero : ((Java.Lang.Object) decoderOutputFormat).Handle);
				__args [2] = new JniArgumentValue (encoder is null ? IntPtr.Zero : ((Java.Lang.Object) encoder).Handle);
				__args [3] = new JniArgumentValue (encoderOutputFormat is null ? IntPtr.Zero : ((Java.Lang.Object) encoderOutputFormat).Handle);
				// Casting the interface to Java.Lang.Object throws InvalidCastException for any
				// non-null implementation that is not a Java peer.
				__args [4] = new JniArgumentValue (((Java.Lang.Object) timeInterpolator)?.Handle ?? IntPtr.Zero);
				__args [5] = new JniArgumentValue (((Java.Lang.Object) audioStretcher)?.Handle ?? IntPtr.Zero);
				__args [6] = new JniArgumentValue (((Java.Lang.Object) audioResampler)?.Handle ?? IntPtr.Zero);
				// Passing GetType() rather than typeof(AudioEngine) lets a managed subclass get an
				// instance of its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/media/MediaCodec;Landroid/media/MediaFormat;Landroid/media/MediaCodec;Landroid/media/MediaFormat;Lcom/telvavo/transcoder/time/TimeInterpolator;Lcom/telvavo/transcoder/stretch/AudioStretcher;Lcom/telvavo/transcoder/resample/AudioResampler;)V", GetType (), __args);
				// The handle is set before FinishCreateInstance runs the Java constructor, so any
				// callback into an overridden method during construction can find this peer.
				// TransferLocalRef hands the local reference to this object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/media/MediaCodec;Landroid/media/MediaFormat;Landroid/media/MediaCodec;Landroid/media/MediaFormat;Lcom/telvavo/transcoder/time/TimeInterpolator;Lcom/telvavo/transcoder/stretch/AudioStretcher;Lcom/telvavo/transcoder/resample/AudioResampler;)V", this, __args);
			} finally {
				// The argument array holds only raw handles, so each wrapper is kept reachable
				// until the JNI call returns; a collected wrapper could release its Java reference
				// mid-call.
				GC.KeepAlive (decoder);
				GC.KeepAlive (decoderOutputFormat);
				GC.KeepAlive (encoder);
				GC.KeepAlive (encoderOutputFormat);
				GC.KeepAlive (timeInterpolator);
				GC.KeepAlive (audioStretcher);
				GC.KeepAlive (audioResampler);
			}
		}

		static Delegate? cb_drainDecoder_ILjava_nio_ByteBuffer_JZ;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on DrainDecoder names this handler, and the runtime looks it up
		/// by that name rather than calling it directly, hence the warning suppression. It builds
		/// the cached delegate once and reuses it.
		/// </summary>
		static Delegate GetDrainDecoder_ILjava_nio_ByteBuffer_JZHandler ()
		{
			if (cb_drainDecoder_ILjava_nio_ByteBuffer_JZ is null)
				cb_drainDecoder_ILjava_nio_ByteBuffer_JZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILJZ_V) n_DrainDecoder_ILjava_nio_ByteBuffer_JZ);
			return cb_drainDecoder_ILjava_nio_ByteBuffer_JZ;
		}

		/// <summary>
		/// DoNotTransfer borrows the incoming references without taking them over; the virtual call
		/// then reaches the managed override.
		/// </summary>
		static void n_DrainDecoder_ILjava_nio_ByteBuffer_JZ (IntPtr jnienv, IntPtr native__this, int bufferIndex, IntPtr native_bufferData, long presentationTimeUs, bool endOfStream)
		{
			var __this = Java.Lang.Object.GetObject<AudioEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var bufferData = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_bufferData, JniHandleOwnership.DoNotTransfer)!;
			__this.DrainDecoder (bufferIndex, bufferData, presentationTimeUs, endOfStream);
		}
#pragma warning restore 0169

		[Register ("drainDecoder", "(ILjava/nio/ByteBuffer;JZ)V", "GetDrainDecoder_ILjava_nio_ByteBuffer_JZHandler")]
		public virtual unsafe void DrainDecoder (int bufferIndex, Java.Nio.ByteBuffer? bufferData, long presentationTimeUs, bool endOfStream)
		{
			try {
				// The four values follow the (ILjava/nio/ByteBuffer;JZ)V signature: int index,
				// buffer handle, long time and boolean flag.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (bufferIndex);
				__args [1] = new JniArgumentValue (bufferData is null ? IntPtr.Zero : ((Java.Lang.Object) bufferData).Handle);
				__args [2] = new JniArgumentValue (presentationTimeUs);
				__args [3] = new JniArgumentValue (endOfStream);
				// For a plain AudioEngine this is a virtual Java call. For a managed subclass it
				// calls the Java implementation non-virtually, so an override that calls base does
				// not loop back into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("drainDecoder.(ILjava/nio/ByteBuffer;JZ)V", this, __args);
			} finally {
				GC.KeepAlive (bufferData);
			}
		}

		static Delegate? cb_feedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
#pragma warning disable 0169
		static Delegate GetFeedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler ()
		{
			if (cb_feedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J is null)
				cb_feedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_Z) n_FeedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J);
			return cb_feedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
		}

		/// <summary>
		/// The override's boolean is returned to Java unchanged.
		/// </summary>
		static bool n_FeedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J (IntPtr jnienv, IntPtr native__this, IntPtr native_encoderBuffers, long timeoutUs)
		{
			var __this = Java.Lang.Object.GetObject<AudioEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var encoderBuffers = Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Internal.MediaCodecBuffers> (native_encoderBuffers, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.FeedEncoder (encoderBuffers, timeoutUs);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("feedEncoder", "(Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", "GetFeedEncoder_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler")]
		public virtual unsafe bool FeedEncoder (TelvaVo.TranscoderLib.Internal.MediaCodecBuffers? encoderBuffers, long timeoutUs)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (encoderBuffers is null ? IntPtr.Zero : encoderBuffers.Handle);
				__args [1] = new JniArgumentValue (timeoutUs);
				// The "name.signature" key must match the Register attribute, since _members looks
				// up the Java method ID by it.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("feedEncoder.(Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (encoderBuffers);
			}
		}

		/// <summary>
		/// Hides the base class_ref so this type reports the JNI class reference of its own Java
		/// class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime uses ThresholdClass and ThresholdType as the Java class and managed type
		/// where this binding ends when it chooses how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AudioEngine); }
		}

		public override Java.Interop.JniPeerMembers? JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// This table is shared by all instances. It binds the JNI class name to AudioEngine and
		/// caches the constructor and method IDs looked up by the encoded strings above.
		/// </summary>
		private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/transcode/internal/AudioEngine", typeof (AudioEngine));
	}
}
