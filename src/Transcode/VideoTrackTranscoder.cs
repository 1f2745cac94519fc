/*
 * Gives managed code a peer for a Java VideoTrackTranscoder, a BaseTrackTranscoder built from a
 * data source, a data sink, a time interpolator and a rotation value. It overrides the two
 * protected hooks OnDrainDecoder and OnFeedEncoder. Each hook forwards its codec, buffers and
 * timing values to the Java method of the same name. Java reaches managed overrides of these hooks
 * through static n_ callbacks, which wrap every incoming handle before calling the virtual method.
 */
using Android.Runtime;
using TelvaVo.TranscoderLib.Internal;
using TelvaVo.TranscoderLib.Source;
using TelvaVo.TranscoderLib.Time;

using TelvaVo.TranscoderLib.Sink;

using Android.Media;
using Java.Interop;
using Java.Nio;
using System;

namespace TelvaVo.TranscoderLib.Transcode
{
	/// <summary>
	/// Registered under the existing Java class name, so no Java wrapper class is emitted for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/transcode/VideoTrackTranscoder", DoNotGenerateAcw=true)]
	public class VideoTrackTranscoder : BaseTrackTranscoder
	{
		/// <summary>
		/// The runtime uses this constructor to wrap a Java object it already holds, with transfer
		/// deciding ownership of the reference.
		/// </summary>
		protected VideoTrackTranscoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference:
		//     path="/api/package[@name='com.telvavo.transcoder.transcode']/class[@name='VideoTrackTranscoder']/constructor[@name='VideoTrackTranscoder' and count(parameter)=4 and parameter[1][@type='com.telvavo.transcoder.source.DataSource'] and parameter[2][@type='com.telvavo.transcoder.sink.DataSink'] and parameter[3][@type='com.telvavo.transcoder.time.TimeInterpolator'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/time/TimeInterpolator;I)V", "")]
		public unsafe VideoTrackTranscoder (IDataSource? dataSource, IDataSink? dataSink, ITimeInterpolator? timeInterpolator, int rotation)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached to this peer, no new one is made and the
			// arguments are ignored.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Each interface is cast to Java.Lang.Object to read its handle. A non-null
				// implementation that is not a Java peer throws InvalidCastException, and null
				// becomes a zero handle.
				__args [0] = new JniArgumentValue (((Java.Lang.Object) dataSource)?.Handle ?? IntPtr.Zero);
				__args [1] = new JniArgumentValue (((Java.Lang.Object) dataSink)?.Handle ?? IntPtr.Zero);
				__args [2] = new JniArgumentValue (((Java.Lang.Object) timeInterpolator)?.Handle ?? IntPtr.Zero);
				// The rotation is an int passed by value, so it needs no keep-alive below.
				__args [3] = new JniArgumentValue (rotation);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/time/TimeInterpolator;I)V", GetType (), __args);
				// The handle is attached before the Java constructor runs, so callbacks into
				// overrides during construction find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/time/TimeInterpolator;I)V", this, __args);
			} finally {
				// Only the three reference arguments are kept alive, because the int carries no
				// Java reference.
				GC.KeepAlive (dataSource);
				GC.KeepAlive (dataSink);
				GC.KeepAlive (timeInterpolator);
			}
		}

		static Delegate? cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ;
#pragma warning disable 0169
		static Delegate GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler ()
		{
			// The delegate is built on first request and cached, so every registration shares one
			// instance.
			if (cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ is null)
				cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILJZ_V) n_OnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ);
			return cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ;
		}

		static void n_OnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ (IntPtr jnienv, IntPtr native__this, IntPtr native_decoder, int bufferIndex, IntPtr native_bufferData, long presentationTimeUs, bool endOfStream)
		{
			// The callback wraps this peer, the decoder and the buffer while only borrowing their
			// references, then calls the virtual override. Ownership of the Java references stays
			// with the caller.
			var __this = Java.Lang.Object.GetObject<VideoTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var decoder = Java.Lang.Object.GetObject<Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer)!;
			var bufferData = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_bufferData, JniHandleOwnership.DoNotTransfer)!;
			__this.OnDrainDecoder (decoder, bufferIndex, bufferData, presentationTimeUs, endOfStream);
		}
#pragma warning restore 0169

		/// <summary>
		/// The handler name in Register lets Java call a managed subclass's override of this
		/// protected hook through n_OnDrainDecoder.
		/// </summary>
		[Register ("onDrainDecoder", "(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", "GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler")]
		protected override unsafe void OnDrainDecoder (Android.Media.MediaCodec decoder, int bufferIndex, Java.Nio.ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
		{
			try {
				// The five slots follow the Java signature order: MediaCodec, int, ByteBuffer,
				// long, boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (decoder is null ? IntPtr.Zero : ((Java.Lang.Object) decoder).Handle);
				__args [1] = new JniArgumentValue (bufferIndex);
				__args [2] = new JniArgumentValue (bufferData is null ? IntPtr.Zero : ((Java.Lang.Object) bufferData).Handle);
				__args [3] = new JniArgumentValue (presentationTimeUs);
				__args [4] = new JniArgumentValue (endOfStream);
				// From a managed subclass this reaches VideoTrackTranscoder's Java code
				// non-virtually, so an override that calls base does not recurse.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onDrainDecoder.(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", this, __args);
			} finally {
				// Both wrappers stay alive until the Java call returns; the int, long and bool
				// need no such care.
				GC.KeepAlive (decoder);
				GC.KeepAlive (bufferData);
			}
		}

		static Delegate? cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
#pragma warning disable 0169
		static Delegate GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler ()
		{
			if (cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J is null)
				cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_Z) n_OnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J);
			return cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
		}

		static bool n_OnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J (IntPtr jnienv, IntPtr native__this, IntPtr native_encoder, IntPtr native_encoderBuffers, long timeoutUs)
		{
			// This follows the same steps as the drain callback, and the override's boolean is
			// handed back to Java.
			var __this = Java.Lang.Object.GetObject<VideoTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var encoder = Java.Lang.Object.GetObject<Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer)!;
			var encoderBuffers = Java.Lang.Object.GetObject<TelvaVo.TranscoderLib.Internal.MediaCodecBuffers> (native_encoderBuffers, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.OnFeedEncoder (encoder, encoderBuffers, timeoutUs);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("onFeedEncoder", "(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", "GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler")]
		protected override unsafe bool OnFeedEncoder (Android.Media.MediaCodec encoder, TelvaVo.TranscoderLib.Internal.MediaCodecBuffers encoderBuffers, long timeoutUs)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (encoder is null ? IntPtr.Zero : ((Java.Lang.Object) encoder).Handle);
				// MediaCodecBuffers is a concrete peer type, so its Handle is read directly with
				// no cast.
				__args [1] = new JniArgumentValue (encoderBuffers is null ? IntPtr.Zero : encoderBuffers.Handle);
				__args [2] = new JniArgumentValue (timeoutUs);
				// The boolean comes from the Java method and is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("onFeedEncoder.(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (encoder);
				GC.KeepAlive (encoderBuffers);
			}
		}

		internal static new IntPtr class_ref {
			get {
				// Hides the base class_ref so lookups use this Java class rather than
				// BaseTrackTranscoder's.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			// The runtime uses this Java class and the managed type below as the point where this
			// binding ends when it chooses how to dispatch.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoTrackTranscoder); }
		}

		public override Java.Interop.JniPeerMembers? JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Binds the JNI class name to this type and caches IDs under the encoded strings used in
		/// each method, which must match their Register signatures.
		/// </summary>
		private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/transcode/VideoTrackTranscoder", typeof (VideoTrackTranscoder));
	}
}
