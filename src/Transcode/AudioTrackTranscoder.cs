/*
 * Wraps a Java audio track transcoder class so managed code can create it through its
 * five-dependency constructor and call or override two callbacks. Calls go both ways: the
 * overridable methods pack their arguments into a JNI argument array and invoke the Java method
 * virtually. The static n_ methods take Java's calls back into managed code, turn raw handles into
 * wrapper objects and dispatch to the managed override. The Register attributes tie each Java
 * method signature to the static getter that returns the delegate the runtime registers for it.
 * All Java lookups go through the shared _members table built for this class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Transcode {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.transcoder.transcode']/class[@name='AudioTrackTranscoder']"
	[Register ("com/telvavo/transcoder/transcode/AudioTrackTranscoder", DoNotGenerateAcw=true)]
	public class AudioTrackTranscoder : global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder {

		/// <summary>
		/// Single per-class cache of Java class and method lookups keyed by this Java class name;
		/// every property and call below reads from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/transcode/AudioTrackTranscoder", typeof (AudioTrackTranscoder));

		/// <summary>
		/// Declared new to hide the base class's member of the same name, so code using this type
		/// gets this class's Java class handle rather than the base one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the same Java class handle as class_ref and JniPeerMembers, so the
		/// Java.Lang.Object base sees one consistent identity for this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; the transfer value decides whether this peer takes
		/// ownership of that reference.
		/// </summary>
		protected AudioTrackTranscoder (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{}
		
		/// <summary>
		/// Holds the delegate the getter builds on first use, so later requests return the same
		/// instance.
		/// </summary>
		static Delegate cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on OnDrainDecoder, so the runtime
		/// looks it up by that name when it binds the Java method to managed code.
		/// </summary>
		static Delegate GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler ()
		{
			if (cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ == null)
				cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILJZ_V) n_OnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ);
			return cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ;
		}

		/// <summary>
		/// Entry point Java calls into; jnienv and native__this identify the calling environment
		/// and the receiving object.
		/// </summary>
		static void n_OnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ (IntPtr jnienv, IntPtr native__this, IntPtr native_decoder, int bufferIndex, IntPtr native_bufferData, long presentationTimeUs, bool endOfStream)
		{
			// DoNotTransfer leaves ownership of each incoming reference with the Java caller, so
			// the wrappers do not release those references.
			global::TelvaVo.TranscoderLib.Transcode.AudioTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.AudioTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec decoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer bufferData = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_bufferData, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the virtual managed method, so a managed subclass override runs;
			// if there is none, the call goes back to Java.
			__this.OnDrainDecoder (decoder, bufferIndex, bufferData, presentationTimeUs, endOfStream);
		}
#pragma warning restore 0169

		[Register ("onDrainDecoder", "(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", "GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler")]
		protected override unsafe void OnDrainDecoder (global::Android.Media.MediaCodec decoder, int bufferIndex, global::Java.Nio.ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
		{
			try {
				// Five slots, one per Java parameter in signature order: codec, int index, buffer,
				// long time, boolean flag.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// A null wrapper becomes IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((decoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
				__args [1] = new JniArgumentValue (bufferIndex);
				__args [2] = new JniArgumentValue ((bufferData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bufferData).Handle);
				__args [3] = new JniArgumentValue (presentationTimeUs);
				__args [4] = new JniArgumentValue (endOfStream);
				// Virtual invoke means a Java subclass's override of onDrainDecoder runs, not only
				// this class's implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onDrainDecoder.(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", this, __args);
			} finally {
				// Keeps the wrappers, and so the handles taken from them, alive until the JNI call
				// has returned.
				global::System.GC.KeepAlive (decoder);
				global::System.GC.KeepAlive (bufferData);
			}
		}

		static Delegate cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
#pragma warning disable 0169
		static Delegate GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler ()
		{
			if (cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J == null)
				cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_Z) n_OnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J);
			return cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
		}

		/// <summary>
		/// Same path as the drain callback, but the boolean result from the managed override is
		/// handed back to Java.
		/// </summary>
		static bool n_OnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J (IntPtr jnienv, IntPtr native__this, IntPtr native_encoder, IntPtr native_encoderBuffers, long timeoutUs)
		{
			global::TelvaVo.TranscoderLib.Transcode.AudioTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.AudioTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec encoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer);
			global::TelvaVo.TranscoderLib.Internal.MediaCodecBuffers encoderBuffers = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Internal.MediaCodecBuffers> (native_encoderBuffers, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnFeedEncoder (encoder, encoderBuffers, timeoutUs);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("onFeedEncoder", "(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", "GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler")]
		protected override unsafe bool OnFeedEncoder (global::Android.Media.MediaCodec encoder, global::TelvaVo.TranscoderLib.Internal.MediaCodecBuffers encoderBuffers, long timeoutUs)
		{
			try {
				// Three slots in signature order: codec handle, buffers handle, timeout in
				// microseconds.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((encoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoder).Handle);
				__args [1] = new JniArgumentValue ((encoderBuffers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoderBuffers).Handle);
				__args [2] = new JniArgumentValue (timeoutUs);
				// The Java method's boolean result is passed straight back to the caller.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("onFeedEncoder.(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", this, __args);
			} finally {
				// Held alive until after the call, for the same reason as in OnDrainDecoder.
				global::System.GC.KeepAlive (encoder);
				global::System.GC.KeepAlive (encoderBuffers);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.transcoder.transcode']/class[@name='AudioTrackTranscoder']/constructor[@name='AudioTrackTranscoder' and count(parameter)=5 and parameter[1][@type='com.telvavo.transcoder.source.DataSource'] and parameter[2][@type='com.telvavo.transcoder.sink.DataSink'] and parameter[3][@type='com.telvavo.transcoder.time.TimeInterpolator'] and parameter[4][@type='com.telvavo.transcoder.stretch.AudioStretcher'] and parameter[5][@type='com.telvavo.transcoder.resample.AudioResampler']]"
		[Register (".ctor", "(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/time/TimeInterpolator;Lcom/telvavo/transcoder/stretch/AudioStretcher;Lcom/telvavo/transcoder/resample/AudioResampler;)V", "")]
		public unsafe AudioTrackTranscoder (global::TelvaVo.TranscoderLib.Source.IDataSource dataSource, global::TelvaVo.TranscoderLib.Sink.IDataSink dataSink, global::TelvaVo.TranscoderLib.Time.ITimeInterpolator timeInterpolator, global::TelvaVo.TranscoderLib.Stretch.IAudioStretcher audioStretcher, global::TelvaVo.TranscoderLib.Resample.IAudioResampler audioResampler) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with a zero handle, so a nonzero handle here means a Java
			// object is already attached, and creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Each dependency is passed by its Java handle, with null sent as IntPtr.Zero, in
				// the order the constructor signature lists.
				__args [0] = new JniArgumentValue ((dataSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataSource).Handle);
				__args [1] = new JniArgumentValue ((dataSink == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataSink).Handle);
				__args [2] = new JniArgumentValue ((timeInterpolator == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timeInterpolator).Handle);
				__args [3] = new JniArgumentValue ((audioStretcher == null) ? IntPtr.Zero : ((global::Java.Lang.Object) audioStretcher).Handle);
				__args [4] = new JniArgumentValue ((audioResampler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) audioResampler).Handle);
				// Creates the Java object for the class that matches the runtime type GetType(),
				// so a managed subclass gets its own Java type, not this one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/time/TimeInterpolator;Lcom/telvavo/transcoder/stretch/AudioStretcher;Lcom/telvavo/transcoder/resample/AudioResampler;)V", GetType (), __args);
				// Binds the new object to this peer and takes over its local reference before the
				// Java constructor body runs, so callbacks made during construction already find
				// this managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and arguments used to create
				// the object.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/time/TimeInterpolator;Lcom/telvavo/transcoder/stretch/AudioStretcher;Lcom/telvavo/transcoder/resample/AudioResampler;)V", this, __args);
			} finally {
				// The five dependency wrappers are kept alive through both creation steps, since
				// their raw handles are used in each.
				global::System.GC.KeepAlive (dataSource);
				global::System.GC.KeepAlive (dataSink);
				global::System.GC.KeepAlive (timeInterpolator);
				global::System.GC.KeepAlive (audioStretcher);
				global::System.GC.KeepAlive (audioResampler);
			}
		}
		
	}
}
