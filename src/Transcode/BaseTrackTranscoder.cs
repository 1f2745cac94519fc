/*
 * Binds a Java track-transcoding base class to .NET, so that managed subclasses can call into the
 * Java implementation and the Java side can call back into managed overrides. Outgoing calls go
 * through the shared _members table, which finds each Java method by a name-plus-signature string
 * and invokes it on this object's Java handle. Incoming calls arrive at the static n_ methods,
 * which the runtime reaches through the Get...Handler method named in each Register attribute. The
 * configure, start, format-changed, drain and feed hooks work in both directions, while SetUp,
 * Transcode and IsFinished only call Java nonvirtually and have no callback path.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Transcode {
	/// <summary>
	/// The string is the JNI name of the Java class. DoNotGenerateAcw=true means the Java class
	/// already exists, so no Java wrapper class is produced for this binding type itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/transcode/BaseTrackTranscoder", DoNotGenerateAcw=true)]
	public abstract class BaseTrackTranscoder : global::Java.Lang.Object, global::TelvaVo.TranscoderLib.Transcode.ITrackTranscoder {
		/// <summary>
		/// The third Register argument names the static method the runtime asks for a native
		/// callback delegate. That delegate lets a Java-side call to onCodecsStarted reach a
		/// managed override.
		/// </summary>
		[Register ("onCodecsStarted", "(Landroid/media/MediaFormat;Landroid/media/MediaFormat;Landroid/media/MediaCodec;Landroid/media/MediaCodec;)V", "GetOnCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_Handler")]
		protected virtual unsafe void OnCodecsStarted (global::Android.Media.MediaFormat? inputFormat, global::Android.Media.MediaFormat? outputFormat, global::Android.Media.MediaCodec? decoder, global::Android.Media.MediaCodec? encoder)
		{
			// The key is the Java method name joined to its JNI signature, and _members resolves
			// the method by this exact text. If the signature does not match the Java class, the
			// lookup fails at run time, not at build time.
			const string __id = "onCodecsStarted.(Landroid/media/MediaFormat;Landroid/media/MediaFormat;Landroid/media/MediaCodec;Landroid/media/MediaCodec;)V";
			try {
				// One slot is needed for each Java parameter, in signature order. The slots are
				// stack-allocated, so each call avoids a heap allocation and the memory is freed
				// when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null wrapper becomes IntPtr.Zero, so Java receives a null reference instead of
				// this code failing on .Handle. The same mapping is used for the other three
				// arguments.
				__args [0] = new JniArgumentValue ((inputFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inputFormat).Handle);
				__args [1] = new JniArgumentValue ((outputFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) outputFormat).Handle);
				__args [2] = new JniArgumentValue ((decoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
				__args [3] = new JniArgumentValue ((encoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoder).Handle);
				// When this object is of a managed subclass, Java.Interop makes the call
				// nonvirtually against the Java base implementation. As a result,
				// base.OnCodecsStarted inside an override runs the Java code and does not loop
				// back into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The KeepAlive calls keep the managed wrappers reachable until the JNI call has
				// returned, so their handles cannot be collected mid-call. Because they sit in
				// finally, they also hold when the Java method throws.
				GC.KeepAlive (inputFormat);
				GC.KeepAlive (outputFormat);
				GC.KeepAlive (decoder);
				GC.KeepAlive (encoder);
			}
		}

		/// <summary>
		/// The delegate is cached in a static field so that it is created at most once per process
		/// and stays reachable while native code holds a pointer to it.
		/// </summary>
		static Delegate? cb_onCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_;
#pragma warning disable 0169
		static Delegate GetOnCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_Handler ()
		{
			// Lazy creation without a lock: two threads racing here may each build a delegate, and
			// the last assignment is the one that is kept. Both delegates wrap the same static
			// method.
			if (cb_onCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_ == null)
				cb_onCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_OnCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_);
			return cb_onCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_;
		}

		/// <summary>
		/// Java invokes this entry point with the JNI environment, the Java this reference, and one
		/// raw reference for each object parameter. The Java caller owns all of these references.
		/// </summary>
		static void n_OnCodecsStarted_Landroid_media_MediaFormat_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Landroid_media_MediaCodec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inputFormat, IntPtr native_outputFormat, IntPtr native_decoder, IntPtr native_encoder)
		{
			// DoNotTransfer leaves ownership of the local reference with Java. GetObject returns
			// the managed peer already bound to this handle, and the ! is safe because a Java
			// instance call always has a receiver.
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero handle comes back as null. This hook declares its parameters nullable, so an
			// override should expect null arguments.
			var inputFormat = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_inputFormat, JniHandleOwnership.DoNotTransfer);
			var outputFormat = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_outputFormat, JniHandleOwnership.DoNotTransfer);
			var decoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer);
			var encoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer);
			__this.OnCodecsStarted (inputFormat!, outputFormat!, decoder!, encoder!);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is the decoder-side configuration hook, and it has the same two-way shape as
		/// onCodecsStarted: an outgoing call to Java plus an incoming static entry point.
		/// </summary>
		[Register ("onConfigureDecoder", "(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V", "GetOnConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler")]
		protected virtual unsafe void OnConfigureDecoder (global::Android.Media.MediaFormat format, global::Android.Media.MediaCodec decoder)
		{
			const string __id = "onConfigureDecoder.(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				__args [1] = new JniArgumentValue ((decoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
				// This uses the same virtual-dispatch rule as the other hooks, so calling it from
				// an override reaches the Java base behavior.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (format);
				GC.KeepAlive (decoder);
			}
		}

		/// <summary>
		/// This is the lazily created callback for onConfigureDecoder, kept alive for as long as
		/// the process runs.
		/// </summary>
		static Delegate? cb_onConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
#pragma warning disable 0169
		static Delegate GetOnConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler ()
		{
			// The cast fixes the native shape of the callback: two pointers, then two references,
			// with a void return.
			if (cb_onConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ == null)
				cb_onConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_);
			return cb_onConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
		}

		/// <summary>
		/// This is the Java-to-managed entry for onConfigureDecoder. The format and decoder arrive
		/// as raw references that Java owns.
		/// </summary>
		static void n_OnConfigureDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format, IntPtr native_decoder)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			var decoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer);
			// If Java passed a null reference, GetObject yields null and the ! only suppresses the
			// nullable warning. The override can therefore receive null despite its non-nullable
			// parameter types.
			__this.OnConfigureDecoder (format!, decoder!);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is the encoder-side counterpart of onConfigureDecoder, with the same argument
		/// order: format first, then codec.
		/// </summary>
		[Register ("onConfigureEncoder", "(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V", "GetOnConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler")]
		protected virtual unsafe void OnConfigureEncoder (global::Android.Media.MediaFormat format, global::Android.Media.MediaCodec encoder)
		{
			const string __id = "onConfigureEncoder.(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				__args [1] = new JniArgumentValue ((encoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoder).Handle);
				// This uses the same outgoing call pattern as onConfigureDecoder, with the encoder
				// handle as the second argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (format);
				GC.KeepAlive (encoder);
			}
		}

		/// <summary>
		/// This is the cached callback for onConfigureEncoder, created once on first request.
		/// </summary>
		static Delegate? cb_onConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
#pragma warning disable 0169
		static Delegate GetOnConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler ()
		{
			if (cb_onConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ == null)
				cb_onConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_);
			return cb_onConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
		}

		/// <summary>
		/// The incoming path wraps both references without taking ownership, then dispatches to the
		/// managed override.
		/// </summary>
		static void n_OnConfigureEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format, IntPtr native_encoder)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			var encoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer);
			__this.OnConfigureEncoder (format!, encoder!);
		}
#pragma warning restore 0169

		/// <summary>
		/// The argument order is reversed here compared with the configure hooks: codec first, then
		/// format. The __args slots and the incoming entry point keep that same order.
		/// </summary>
		[Register ("onDecoderOutputFormatChanged", "(Landroid/media/MediaCodec;Landroid/media/MediaFormat;)V", "GetOnDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_Handler")]
		protected virtual unsafe void OnDecoderOutputFormatChanged (global::Android.Media.MediaCodec decoder, global::Android.Media.MediaFormat format)
		{
			const string __id = "onDecoderOutputFormatChanged.(Landroid/media/MediaCodec;Landroid/media/MediaFormat;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((decoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
				__args [1] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				// The slot order must match the signature string, or Java would receive a
				// MediaFormat where it expects a MediaCodec.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (decoder);
				GC.KeepAlive (format);
			}
		}

		/// <summary>
		/// This is the cached callback for onDecoderOutputFormatChanged.
		/// </summary>
		static Delegate? cb_onDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_;
#pragma warning disable 0169
		static Delegate GetOnDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_Handler ()
		{
			if (cb_onDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_ == null)
				cb_onDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_);
			return cb_onDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_;
		}

		/// <summary>
		/// The raw arguments arrive as decoder then format, matching the Java signature.
		/// </summary>
		static void n_OnDecoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_decoder, IntPtr native_format)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var decoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer);
			var format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			__this.OnDecoderOutputFormatChanged (decoder!, format!);
		}
#pragma warning restore 0169

		[Register ("onDrainDecoder", "(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", "GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler")]
		protected abstract void OnDrainDecoder (global::Android.Media.MediaCodec decoder, int bufferIndex, global::Java.Nio.ByteBuffer bufferData, long presentationTimeUs, bool endOfStream);

		/// <summary>
		/// This is the cached callback for the abstract drain hook. It is the only way Java reaches
		/// the subclass implementation.
		/// </summary>
		static Delegate? cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ;
#pragma warning disable 0169
		static Delegate GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler ()
		{
			// The letters after the two leading pointers follow the JNI parameter kinds in order
			// (reference, int, reference, long, boolean), and _V marks a void return.
			if (cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ == null)
				cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILJZ_V) n_OnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ);
			return cb_onDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ;
		}

		/// <summary>
		/// The bufferIndex, presentationTimeUs and endOfStream values arrive as plain values that
		/// need no wrapping. Only the decoder and the ByteBuffer references are looked up.
		/// </summary>
		static void n_OnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZ (IntPtr jnienv, IntPtr native__this, IntPtr native_decoder, int bufferIndex, IntPtr native_bufferData, long presentationTimeUs, bool endOfStream)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var decoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer);
			// The ByteBuffer wrapper refers to the Java buffer object and does not take ownership
			// of its reference.
			var bufferData = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_bufferData, JniHandleOwnership.DoNotTransfer);
			__this.OnDrainDecoder (decoder!, bufferIndex, bufferData!, presentationTimeUs, endOfStream);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is the encoder counterpart of onDecoderOutputFormatChanged, again taking the codec
		/// before the format.
		/// </summary>
		[Register ("onEncoderOutputFormatChanged", "(Landroid/media/MediaCodec;Landroid/media/MediaFormat;)V", "GetOnEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_Handler")]
		protected virtual unsafe void OnEncoderOutputFormatChanged (global::Android.Media.MediaCodec encoder, global::Android.Media.MediaFormat format)
		{
			const string __id = "onEncoderOutputFormatChanged.(Landroid/media/MediaCodec;Landroid/media/MediaFormat;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((encoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoder).Handle);
				__args [1] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				// The outgoing call follows the same virtual-dispatch rule as the other
				// overridable hooks.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (encoder);
				GC.KeepAlive (format);
			}
		}

		/// <summary>
		/// This is the cached callback for onEncoderOutputFormatChanged.
		/// </summary>
		static Delegate? cb_onEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_;
#pragma warning disable 0169
		static Delegate GetOnEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_Handler ()
		{
			if (cb_onEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_ == null)
				cb_onEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_);
			return cb_onEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_;
		}

		/// <summary>
		/// The incoming path wraps the encoder and format references and forwards them in the same
		/// order.
		/// </summary>
		static void n_OnEncoderOutputFormatChanged_Landroid_media_MediaCodec_Landroid_media_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_encoder, IntPtr native_format)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var encoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer);
			var format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			__this.OnEncoderOutputFormatChanged (encoder!, format!);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is an abstract hook with a boolean result (the Z after the closing parenthesis).
		/// The second parameter is a bound Java MediaCodecBuffers object from this library.
		/// </summary>
		[Register ("onFeedEncoder", "(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", "GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler")]
		protected abstract bool OnFeedEncoder (global::Android.Media.MediaCodec encoder, global::TelvaVo.TranscoderLib.Internal.MediaCodecBuffers encoderBuffers, long timeoutUs);

		/// <summary>
		/// This is the cached callback for onFeedEncoder. Its marshal type ends in _Z because the
		/// callback returns a boolean to Java.
		/// </summary>
		static Delegate? cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
#pragma warning disable 0169
		static Delegate GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler ()
		{
			if (cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J == null)
				cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_Z) n_OnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J);
			return cb_onFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J;
		}

		/// <summary>
		/// The boolean returned by the subclass goes straight back to the Java caller unchanged.
		/// </summary>
		static bool n_OnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_J (IntPtr jnienv, IntPtr native__this, IntPtr native_encoder, IntPtr native_encoderBuffers, long timeoutUs)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var encoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer);
			// MediaCodecBuffers is wrapped like the platform types, through GetObject without
			// taking ownership.
			var encoderBuffers = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Internal.MediaCodecBuffers> (native_encoderBuffers, JniHandleOwnership.DoNotTransfer);
			return __this.OnFeedEncoder (encoder!, encoderBuffers!, timeoutUs);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is the decoder start hook. It uses the same (format, codec) argument order as the
		/// configure hooks.
		/// </summary>
		[Register ("onStartDecoder", "(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V", "GetOnStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler")]
		protected virtual unsafe void OnStartDecoder (global::Android.Media.MediaFormat format, global::Android.Media.MediaCodec decoder)
		{
			const string __id = "onStartDecoder.(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				__args [1] = new JniArgumentValue ((decoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
				// This uses the same virtual-dispatch rule, so an override that calls the base
				// runs the Java onStartDecoder.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (format);
				GC.KeepAlive (decoder);
			}
		}

		/// <summary>
		/// This is the cached callback for onStartDecoder.
		/// </summary>
		static Delegate? cb_onStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
#pragma warning disable 0169
		static Delegate GetOnStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler ()
		{
			if (cb_onStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ == null)
				cb_onStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_);
			return cb_onStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
		}

		/// <summary>
		/// Java enters here to run the managed OnStartDecoder override.
		/// </summary>
		static void n_OnStartDecoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format, IntPtr native_decoder)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			var decoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_decoder, JniHandleOwnership.DoNotTransfer);
			__this.OnStartDecoder (format!, decoder!);
		}
#pragma warning restore 0169

		/// <summary>
		/// This is the encoder start hook, in the same two-way pattern as OnStartDecoder.
		/// </summary>
		[Register ("onStartEncoder", "(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V", "GetOnStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler")]
		protected virtual unsafe void OnStartEncoder (global::Android.Media.MediaFormat format, global::Android.Media.MediaCodec encoder)
		{
			const string __id = "onStartEncoder.(Landroid/media/MediaFormat;Landroid/media/MediaCodec;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
				__args [1] = new JniArgumentValue ((encoder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) encoder).Handle);
				// The outgoing call goes to Java's onStartEncoder with the format and encoder
				// handles.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (format);
				GC.KeepAlive (encoder);
			}
		}

		/// <summary>
		/// This is the cached callback for onStartEncoder.
		/// </summary>
		static Delegate? cb_onStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
#pragma warning disable 0169
		static Delegate GetOnStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_Handler ()
		{
			if (cb_onStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ == null)
				cb_onStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_);
			return cb_onStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_;
		}

		/// <summary>
		/// Java enters here to run the managed OnStartEncoder override.
		/// </summary>
		static void n_OnStartEncoder_Landroid_media_MediaFormat_Landroid_media_MediaCodec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_format, IntPtr native_encoder)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			var encoder = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec> (native_encoder, JniHandleOwnership.DoNotTransfer);
			__this.OnStartEncoder (format!, encoder!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Release is public and overridable, and it also has a callback path, so Java-side calls
		/// reach managed overrides.
		/// </summary>
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			const string __id = "release.()V";
			// The Java method takes no arguments, so null is passed instead of an argument buffer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// This is the cached callback for release.
		/// </summary>
		static Delegate? cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		/// <summary>
		/// Only the receiver needs wrapping, because release has no parameters.
		/// </summary>
		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Transcode.BaseTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Release ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The empty third Register argument means there is no callback connector, and the method
		/// is not virtual. Subclasses cannot override SetUp from managed code.
		/// </summary>
		[Register ("setUp", "(Landroid/media/MediaFormat;)V", "")]
		public unsafe void SetUp (global::Android.Media.MediaFormat desiredOutputFormat)
		{
			const string __id = "setUp.(Landroid/media/MediaFormat;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((desiredOutputFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) desiredOutputFormat).Handle);
				// The nonvirtual call always runs this Java class's setUp, whatever the runtime
				// type of the object.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Only desiredOutputFormat needs to be kept alive, because it is the only object
				// argument.
				GC.KeepAlive (desiredOutputFormat);
			}
		}

		/// <summary>
		/// Transcode is not overridable, and its single argument is a primitive boolean.
		/// </summary>
		[Register ("transcode", "(Z)Z", "")]
		public unsafe bool Transcode (bool forceInputEos)
		{
			const string __id = "transcode.(Z)Z";
			// No try/finally is needed here, because there are no managed wrappers whose handles
			// must stay alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (forceInputEos);
			// The call is nonvirtual, and its result is the Java method's boolean return value.
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
		}

		/// <summary>
		/// This single table is shared by every member of the class. It binds the Java class name
		/// to the managed type and caches each method lookup under its __id string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/transcode/BaseTrackTranscoder", typeof (BaseTrackTranscoder));
		/// <summary>
		/// This hides the inherited class_ref and returns the handle of this Java class's
		/// reference, as held by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposing this table lets the Java.Lang.Object base use this class's method lookups for
		/// this instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding corresponds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This constructor wraps a Java object that already exists, for example when GetObject
		/// needs a managed peer for an incoming handle. The transfer argument states whether the
		/// wrapper takes over the reference.
		/// </summary>
		protected BaseTrackTranscoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This constructor creates a new Java object. Its signature string must match the JNI
		/// constructor of the Java class.
		/// </summary>
		[Register (".ctor", "(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/engine/TrackType;)V", "")]
		protected unsafe BaseTrackTranscoder (global::TelvaVo.TranscoderLib.Source.IDataSource dataSource, global::TelvaVo.TranscoderLib.Sink.IDataSink dataSink, global::TelvaVo.TranscoderLib.Engine.TrackType trackType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side is constructing this object and the
			// managed constructor runs for it. Creating a second Java object in that case would
			// orphan one of the two, so the constructor returns early.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((dataSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataSource).Handle);
				__args [1] = new JniArgumentValue ((dataSink == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataSink).Handle);
				// TrackType is a bound Java object, so it is passed by handle like the other two
				// arguments, and null becomes a Java null.
				__args [2] = new JniArgumentValue ((trackType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) trackType).Handle);
				// Passing GetType() makes a managed subclass instantiate its own Java wrapper
				// class. The Java base class is abstract and cannot be instantiated directly.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/engine/TrackType;)V", GetType (), __args);
				// The new local reference is handed over to this wrapper, which takes ownership of
				// it. The handle is set before the Java constructor runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor on the object allocated above.
				// Because the handle was set first, any callbacks Java makes during construction
				// can find this managed peer.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/engine/TrackType;)V", this, __args);
			} finally {
				// These keep the argument wrappers alive until both creation steps have finished.
				GC.KeepAlive (dataSource);
				GC.KeepAlive (dataSink);
				GC.KeepAlive (trackType);
			}
		}

		/// <summary>
		/// IsFinished is a read-only property backed by a nonvirtual Java getter. It has no
		/// callback path, so subclasses cannot override it.
		/// </summary>
		public unsafe bool IsFinished {
			[Register ("isFinished", "()Z", "")]
			get {
				const string __id = "isFinished.()Z";
				// No arguments are passed, and the Java boolean is returned unchanged.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}
	}
}
