/*
 * Binds a Java interface that receives a track's output format and its encoded samples, with calls
 * in both directions. A managed caller holding a Java sink goes through IDataSinkInvoker. The
 * invoker checks the handle's class, keeps a global reference to the object's class, and looks up
 * each method id on first use before calling over JNI. A Java caller holding a managed sink, such
 * as the example's MemorySink, enters through one static native handler per method, which wraps
 * the JNI handles as peers and calls the managed method. Each method has its own cached delegate
 * and method id, so the two methods share no per-call state.
 */
using System;
using Android.Runtime;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Sink
{
	/// <summary>
	/// Maps the Java interface to this one and names the invoker that wraps Java objects typed as
	/// it.
	/// </summary>
	[global::Android.Runtime.Register("com/telvavo/transcoder/sink/DataSink", "", "TelvaVo.TranscoderLib.Sink.IDataSinkInvoker")]
	public interface IDataSink : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// The output format of one track, as the transcoder settles it.
		/// </summary>
		[global::Android.Runtime.Register("setTrackFormat", "(Lcom/telvavo/transcoder/engine/TrackType;Landroid/media/MediaFormat;)V", "GetSetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_Handler:TelvaVo.TranscoderLib.Sink.IDataSinkInvoker, Dalvilio.Transcoder")]
		void SetTrackFormat(TrackType type, MediaFormat format);

		/// <summary>
		/// One encoded sample; the "$" in the signature marks the nested Java class MediaCodec$BufferInfo.
		/// </summary>
		[global::Android.Runtime.Register("writeTrack", "(Lcom/telvavo/transcoder/engine/TrackType;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;)V", "GetWriteTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_Handler:TelvaVo.TranscoderLib.Sink.IDataSinkInvoker, Dalvilio.Transcoder")]
		void WriteTrack(TrackType type, ByteBuffer byteBuffer, MediaCodec.BufferInfo bufferInfo);
	}

	[Register("com/telvavo/transcoder/sink/DataSink", DoNotGenerateAcw = true)]
	internal class IDataSinkInvoker : Java.Lang.Object, IDataSink
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/sink/DataSink", typeof(IDataSinkInvoker));

		/// <summary>
		/// Held as a global reference from the constructor until Dispose.
		/// </summary>
		private IntPtr class_ref;

		/// <summary>
		/// Four caches: the two delegates are static and shared, while the two method ids belong to
		/// each invoker.
		/// </summary>
		private static Delegate cb_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_;
		private IntPtr id_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_;
		private static Delegate cb_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_;
		private IntPtr id_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_;

		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Returns the runtime's existing peer for the handle if there is one, else a new wrapper,
		/// following the transfer mode.
		/// </summary>
		public static IDataSink GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IDataSink>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			// An object not implementing the Java sink interface is rejected here, with its actual
			// Java class named in the message.
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.sink.DataSink"));
			}
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			// Skips the delete once class_ref is zero, so a repeated Dispose does no JNI work.
			if (class_ref != IntPtr.Zero)
			{
				JNIEnv.DeleteGlobalRef(class_ref);
			}
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public IDataSinkInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// Method ids are looked up on the object's concrete class, which is held globally
			// because a local reference lapses when the native frame returns.
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		private static Delegate GetSetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_Handler()
		{
			// Built on the first request, then returned from the static field every time.
			if (cb_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_ == null)
			{
				cb_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_SetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_));
			}
			return cb_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_;
		}

		private static void n_SetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_(IntPtr jnienv, IntPtr native__this, IntPtr native_type, IntPtr native_format)
		{
			// Wraps this without taking ownership, then each argument the same way; a managed sink
			// such as MemorySink receives these peers.
			IDataSink dataSink = GetObject<IDataSink>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			// MediaFormat is the platform's own binding, so the same wrapping path serves both
			// library and platform types.
			MediaFormat format = GetObject<MediaFormat>(native_format, JniHandleOwnership.DoNotTransfer);
			dataSink.SetTrackFormat(type, format);
		}

		public unsafe void SetTrackFormat(TrackType type, MediaFormat format)
		{
			if (id_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_ == IntPtr.Zero)
			{
				// Looked up by name and signature on the first call; a renamed or retyped Java
				// method makes GetMethodID fail here.
				id_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_ = JNIEnv.GetMethodID(class_ref, "setTrackFormat", "(Lcom/telvavo/transcoder/engine/TrackType;Landroid/media/MediaFormat;)V");
			}
			JValue* args = stackalloc JValue[2];
			// A null type or format reaches Java as null.
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			args[1] = new JValue(format == null ? IntPtr.Zero : format.Handle);
			JNIEnv.CallVoidMethod(Handle, id_setTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Landroid_media_MediaFormat_, args);
		}

		private static Delegate GetWriteTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_Handler()
		{
			if (cb_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ == null)
			{
				// Three object arguments and no result, hence the PPLLL_V shape.
				cb_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLL_V(n_WriteTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_));
			}
			return cb_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_;
		}

		private static void n_WriteTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_type, IntPtr native_byteBuffer, IntPtr native_bufferInfo)
		{
			IDataSink dataSink = GetObject<IDataSink>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			// The ByteBuffer peer stands for the Java buffer itself, so a sink reading from it
			// moves the Java buffer's position too.
			ByteBuffer byteBuffer = GetObject<ByteBuffer>(native_byteBuffer, JniHandleOwnership.DoNotTransfer);
			// BufferInfo is a nested Java class; its peer exposes Size and PresentationTimeUs,
			// which MemorySink reads.
			MediaCodec.BufferInfo bufferInfo = GetObject<MediaCodec.BufferInfo>(native_bufferInfo, JniHandleOwnership.DoNotTransfer);
			dataSink.WriteTrack(type, byteBuffer, bufferInfo);
		}

		public unsafe void WriteTrack(TrackType type, ByteBuffer byteBuffer, MediaCodec.BufferInfo bufferInfo)
		{
			if (id_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ == IntPtr.Zero)
			{
				id_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ = JNIEnv.GetMethodID(class_ref, "writeTrack", "(Lcom/telvavo/transcoder/engine/TrackType;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;)V");
			}
			// Three slots in signature order: type, byte buffer, buffer info.
			JValue* args = stackalloc JValue[3];
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			args[1] = new JValue(byteBuffer == null ? IntPtr.Zero : byteBuffer.Handle);
			args[2] = new JValue(bufferInfo == null ? IntPtr.Zero : bufferInfo.Handle);
			// A virtual call into the Java object's writeTrack.
			JNIEnv.CallVoidMethod(Handle, id_writeTrack_Lcom_telvavo_transcoder_engine_TrackType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_, args);
		}
	}
}
