/*
 * Lets managed code call a Java BaseTrackTranscoder object when no managed subclass wraps it, by
 * forwarding the two abstract hooks back into Java through JNI. Each override packs its arguments
 * into a stack-allocated JNI argument array. It then calls the Java method by its "name.signature"
 * key through the shared peer-member table. Finally, it keeps the managed arguments reachable
 * until the call returns.
 */
using System;
using Android.Media;
using Android.Runtime;
using Java.Interop;
using Java.Nio;
using TelvaVo.TranscoderLib.Internal;

namespace TelvaVo.TranscoderLib.Transcode
{
    [Register("com/telvavo/transcoder/transcode/BaseTrackTranscoder", DoNotGenerateAcw = true)]
    internal class BaseTrackTranscoderInvoker : BaseTrackTranscoder
    {
        /// <summary>
        /// Peer-member table bound to the Java class name; it resolves and caches method IDs from
        /// the "name.signature" keys used below, so each key must match the Java declaration
        /// exactly.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/transcode/BaseTrackTranscoder", typeof(BaseTrackTranscoderInvoker));

        /// <summary>
        /// Wraps an existing Java object; transfer decides whether this wrapper takes over the
        /// passed reference or leaves it with the caller.
        /// </summary>
        public BaseTrackTranscoderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        protected override Type ThresholdType => _members.ManagedPeerType;

        [Register("onDrainDecoder", "(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", "GetOnDrainDecoder_Landroid_media_MediaCodec_ILjava_nio_ByteBuffer_JZHandler")]
        protected override unsafe void OnDrainDecoder(MediaCodec decoder, int bufferIndex, ByteBuffer bufferData, long presentationTimeUs, bool endOfStream)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                // A null codec or buffer reaches Java as a null reference (IntPtr.Zero) instead of
                // failing on the managed side.
                args[0] = new JniArgumentValue(decoder == null ? IntPtr.Zero : decoder.Handle);
                args[1] = new JniArgumentValue(bufferIndex);
                args[2] = new JniArgumentValue(bufferData == null ? IntPtr.Zero : bufferData.Handle);
                args[3] = new JniArgumentValue(presentationTimeUs);
                args[4] = new JniArgumentValue(endOfStream);
                // An abstract-method invoke dispatches on the Java object's runtime class, so the
                // concrete Java override runs.
                _members.InstanceMethods.InvokeAbstractVoidMethod("onDrainDecoder.(Landroid/media/MediaCodec;ILjava/nio/ByteBuffer;JZ)V", this, args);
            }
            finally
            {
                // Keeps the wrappers alive until after the native call, so their Java references
                // cannot be released while Java still reads them.
                GC.KeepAlive(decoder);
                GC.KeepAlive(bufferData);
            }
        }

        [Register("onFeedEncoder", "(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", "GetOnFeedEncoder_Landroid_media_MediaCodec_Lcom_telvavo_transcoder_internal_MediaCodecBuffers_JHandler")]
        protected override unsafe bool OnFeedEncoder(MediaCodec encoder, MediaCodecBuffers encoderBuffers, long timeoutUs)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(encoder == null ? IntPtr.Zero : encoder.Handle);
                args[1] = new JniArgumentValue(encoderBuffers == null ? IntPtr.Zero : encoderBuffers.Handle);
                args[2] = new JniArgumentValue(timeoutUs);
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("onFeedEncoder.(Landroid/media/MediaCodec;Lcom/telvavo/transcoder/internal/MediaCodecBuffers;J)Z", this, args);
            }
            finally
            {
                GC.KeepAlive(encoder);
                GC.KeepAlive(encoderBuffers);
            }
        }
    }
}
