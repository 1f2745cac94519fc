/*
 * Binds the Java NoOpTrackTranscoder class so that managed code can create it, call its four
 * TrackTranscoder members, and subclass it. Each public member forwards to the Java method by its
 * "name.signature" key through the static peer-member table. The Register attribute on each member
 * names the handler that Java uses to call a managed override through the matching n_ callback.
 * The constructor either keeps an existing handle or creates a new Java object.
 */
using System;
using Android.Media;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Transcode
{
    [Register("com/telvavo/transcoder/transcode/NoOpTrackTranscoder", DoNotGenerateAcw = true)]
    public class NoOpTrackTranscoder : Java.Lang.Object, ITrackTranscoder
    {
        /// <summary>
        /// Static table shared by all instances; it holds the Java class and caches method IDs
        /// keyed by the "name.signature" strings used below.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/transcode/NoOpTrackTranscoder", typeof(NoOpTrackTranscoder));

        private static Delegate cb_isFinished;
        private static Delegate cb_release;
        private static Delegate cb_setUp_Landroid_media_MediaFormat_;
        private static Delegate cb_transcode_Z;

        /// <summary>
        /// Borrowed from the peer-member table, so it is never deleted here.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used to wrap a Java object that already exists, so no new Java object is created.
        /// </summary>
        protected NoOpTrackTranscoder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe NoOpTrackTranscoder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means this wrapper is already attached to a Java object, so
            // creating a second one is skipped.
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            // Passing GetType() lets a managed subclass get a Java object of its own Java type.
            // The returned local reference is handed to SetHandle with TransferLocalRef, so this
            // wrapper takes it over. FinishCreateInstance then completes construction with the
            // same signature.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        private static Delegate GetIsFinishedHandler()
        {
            // The delegate is built once and kept in a static field so Java can keep calling
            // through it.
            if (cb_isFinished == null)
            {
                cb_isFinished = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsFinished));
            }
            return cb_isFinished;
        }

        /// <summary>
        /// Java-to-managed entry point: resolves the managed peer so that a managed override of
        /// IsFinished answers the Java caller.
        /// </summary>
        private static bool n_IsFinished(IntPtr jnienv, IntPtr native__this)
        {
            return GetObject<NoOpTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsFinished;
        }

        public virtual unsafe bool IsFinished
        {
            [Register("isFinished", "()Z", "GetIsFinishedHandler")]
            get
            {
                // For an instance of a managed subclass, this reaches the Java implementation
                // declared by this class instead of dispatching back to the override, so an
                // override can call base without looping.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("isFinished.()Z", this, null);
            }
        }

        private static Delegate GetReleaseHandler()
        {
            if (cb_release == null)
            {
                cb_release = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Release));
            }
            return cb_release;
        }

        private static void n_Release(IntPtr jnienv, IntPtr native__this)
        {
            GetObject<NoOpTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Release();
        }

        [Register("release", "()V", "GetReleaseHandler")]
        public virtual unsafe void Release()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("release.()V", this, null);
        }

        private static Delegate GetSetUp_Landroid_media_MediaFormat_Handler()
        {
            if (cb_setUp_Landroid_media_MediaFormat_ == null)
            {
                cb_setUp_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetUp_Landroid_media_MediaFormat_));
            }
            return cb_setUp_Landroid_media_MediaFormat_;
        }

        /// <summary>
        /// The format wrapper is looked up without taking ownership, since the reference belongs to
        /// the Java caller.
        /// </summary>
        private static void n_SetUp_Landroid_media_MediaFormat_(IntPtr jnienv, IntPtr native__this, IntPtr native_desiredOutputFormat)
        {
            NoOpTrackTranscoder transcoder = GetObject<NoOpTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MediaFormat desiredOutputFormat = GetObject<MediaFormat>(native_desiredOutputFormat, JniHandleOwnership.DoNotTransfer);
            transcoder.SetUp(desiredOutputFormat);
        }

        [Register("setUp", "(Landroid/media/MediaFormat;)V", "GetSetUp_Landroid_media_MediaFormat_Handler")]
        public virtual unsafe void SetUp(MediaFormat desiredOutputFormat)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null format reaches Java as a null reference.
                args[0] = new JniArgumentValue(desiredOutputFormat == null ? IntPtr.Zero : desiredOutputFormat.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setUp.(Landroid/media/MediaFormat;)V", this, args);
            }
            finally
            {
                // Keeps the format wrapper alive until Java has finished using its reference.
                GC.KeepAlive(desiredOutputFormat);
            }
        }

        private static Delegate GetTranscode_ZHandler()
        {
            if (cb_transcode_Z == null)
            {
                cb_transcode_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_Z(n_Transcode_Z));
            }
            return cb_transcode_Z;
        }

        private static bool n_Transcode_Z(IntPtr jnienv, IntPtr native__this, bool forceInputEos)
        {
            return GetObject<NoOpTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Transcode(forceInputEos);
        }

        [Register("transcode", "(Z)Z", "GetTranscode_ZHandler")]
        public virtual unsafe bool Transcode(bool forceInputEos)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(forceInputEos);
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("transcode.(Z)Z", this, args);
        }
    }
}
