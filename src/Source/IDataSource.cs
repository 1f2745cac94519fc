using System;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Source
{
	/// <summary>
	/// The Java type name and the invoker type named in the third argument must match the Java
	/// library. A managed implementation must inherit Java.Lang.Object, because the interface
	/// extends IJavaObject.
	/// </summary>
	[global::Android.Runtime.Register("com/telvavo/transcoder/source/DataSource", "", "TelvaVo.TranscoderLib.Source.IDataSourceInvoker")]
	public interface IDataSource : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// Each method's name and JNI signature must match the Java method exactly, or the lookup
		/// fails at run time. The handler string names the invoker callback used when Java calls a
		/// managed implementation.
		/// </summary>
		[global::Android.Runtime.Register("canReadTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)Z", "GetCanReadTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		bool CanReadTrack(TrackType type);

		long DurationUs
		{
			// Property getters are registered on the accessor because Java exposes them as getX
			// methods.
			[global::Android.Runtime.Register("getDurationUs", "()J", "GetGetDurationUsHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
			get;
		}

		[global::Android.Runtime.Register("getLocation", "()[D", "GetGetLocationHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		double[] GetLocation();

		[global::Android.Runtime.Register("getTrackFormat", "(Lcom/telvavo/transcoder/engine/TrackType;)Landroid/media/MediaFormat;", "GetGetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		Android.Media.MediaFormat GetTrackFormat(TrackType type);

		bool IsDrained
		{
			[global::Android.Runtime.Register("isDrained", "()Z", "GetIsDrainedHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
			get;
		}

		/// <summary>
		/// The "$" in the signature marks the nested Java class DataSource$Chunk, which
		/// DataSourceChunk binds.
		/// </summary>
		[global::Android.Runtime.Register("readTrack", "(Lcom/telvavo/transcoder/source/DataSource$Chunk;)V", "GetReadTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		void ReadTrack(DataSourceChunk chunk);

		int Orientation
		{
			[global::Android.Runtime.Register("getOrientation", "()I", "GetGetOrientationHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
			get;
		}

		long ReadUs
		{
			[global::Android.Runtime.Register("getReadUs", "()J", "GetGetReadUsHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
			get;
		}

		[global::Android.Runtime.Register("releaseTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)V", "GetReleaseTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		void ReleaseTrack(TrackType type);

		[global::Android.Runtime.Register("rewind", "()V", "GetRewindHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		void Rewind();

		/// <summary>
		/// "(J)J" takes and returns a Java long.
		/// </summary>
		[global::Android.Runtime.Register("seekTo", "(J)J", "GetSeekTo_JHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		long SeekTo(long desiredTimestampUs);

		[global::Android.Runtime.Register("selectTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)V", "GetSelectTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		void SelectTrack(TrackType type);
	}
}
