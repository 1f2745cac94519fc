using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Sink
{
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
}
