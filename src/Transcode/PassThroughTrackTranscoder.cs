/*
 * Binds the Java PassThroughTrackTranscoder class, which is built from a data source, a data sink,
 * a track type and a time interpolator. The constructor turns these four managed objects into Java
 * handles and creates the Java object from them. After that, the four TrackTranscoder members
 * forward to the Java methods by their "name.signature" keys through a static peer-member table.
 * Java calls a managed subclass's overrides through the static n_ callbacks that each Register
 * attribute names.
 */
using System;
using Android.Media;
using Android.Runtime;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using TelvaVo.TranscoderLib.Sink;
using TelvaVo.TranscoderLib.Source;
using TelvaVo.TranscoderLib.Time;

namespace TelvaVo.TranscoderLib.Transcode
{
    [Register("com/telvavo/transcoder/transcode/PassThroughTrackTranscoder", DoNotGenerateAcw = true)]
    public class PassThroughTrackTranscoder : Java.Lang.Object, ITrackTranscoder
    {
        /// <summary>
        /// One constant feeds the Register attribute, StartCreateInstance and FinishCreateInstance,
        /// so all three use the same JNI signature; the args array below must follow its parameter
        /// order.
        /// </summary>
        private const string ConstructorSignature = "(Lcom/telvavo/transcoder/source/DataSource;Lcom/telvavo/transcoder/sink/DataSink;Lcom/telvavo/transcoder/engine/TrackType;Lcom/telvavo/transcoder/time/TimeInterpolator;)V";

        /// <summary>
        /// Static table shared by all instances; it caches method IDs from the "name.signature"
        /// keys and is the source of class_ref.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/transcode/PassThroughTrackTranscoder", typeof(PassThroughTrackTranscoder));

        private static Delegate cb_isFinished;
        private static Delegate cb_release;
        private static Delegate cb_setUp_Landroid_media_MediaFormat_;
        private static Delegate cb_transcode_Z;

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java object that already exists; transfer decides who owns the passed reference.
        /// </summary>
        protected PassThroughTrackTranscoder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", ConstructorSignature, "")]
        public unsafe PassThroughTrackTranscoder(IDataSource dataSource, IDataSink dataSink, TrackType trackType,
            ITimeInterpolator timeInterpolator) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the wrapper is attached to an existing Java
            // object, so no second object is created.
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                // The interface arguments are cast to Java.Lang.Object to reach their handles, so
                // any non-null implementation that is not a Java.Lang.Object throws
                // InvalidCastException here. Null arguments reach Java as null references.
                args[0] = new JniArgumentValue(dataSource == null ? IntPtr.Zero : ((Java.Lang.Object)dataSource).Handle);
                args[1] = new JniArgumentValue(dataSink == null ? IntPtr.Zero : ((Java.Lang.Object)dataSink).Handle);
                // TrackType is a Java-bound class, so its handle is read directly without a cast.
                args[2] = new JniArgumentValue(trackType == null ? IntPtr.Zero : trackType.Handle);
                args[3] = new JniArgumentValue(timeInterpolator == null ? IntPtr.Zero : ((Java.Lang.Object)timeInterpolator).Handle);
                // Passing GetType() lets a managed subclass create a Java object of its own type.
                // SetHandle with TransferLocalRef makes this wrapper the owner of the returned
                // local reference. FinishCreateInstance completes construction with the same
                // arguments.
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
            }
            finally
            {
                // All four arguments stay reachable until both creation calls have returned, so
                // Java never sees a released reference during construction.
                GC.KeepAlive(dataSource);
                GC.KeepAlive(dataSink);
                GC.KeepAlive(trackType);
                GC.KeepAlive(timeInterpolator);
            }
        }

        private static Delegate GetIsFinishedHandler()
        {
            if (cb_isFinished == null)
            {
                cb_isFinished = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsFinished));
            }
            return cb_isFinished;
        }

        /// <summary>
        /// Java-to-managed entry point: resolves the managed peer without taking over the
        /// reference, so a managed override can answer Java.
        /// </summary>
        private static bool n_IsFinished(IntPtr jnienv, IntPtr native__this)
        {
            return GetObject<PassThroughTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsFinished;
        }

        public virtual unsafe bool IsFinished
        {
            [Register("isFinished", "()Z", "GetIsFinishedHandler")]
            get
            {
                // For a managed subclass, this calls the Java implementation of this class
                // directly rather than dispatching back to the override, which lets an override
                // call base without recursion.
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
            GetObject<PassThroughTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Release();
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

        private static void n_SetUp_Landroid_media_MediaFormat_(IntPtr jnienv, IntPtr native__this, IntPtr native_desiredOutputFormat)
        {
            // Both objects are looked up without ownership, because Java keeps the references it
            // passed.
            PassThroughTrackTranscoder transcoder = GetObject<PassThroughTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
                // Keeps the format wrapper alive until the Java call has returned.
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
            return GetObject<PassThroughTrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Transcode(forceInputEos);
        }

        [Register("transcode", "(Z)Z", "GetTranscode_ZHandler")]
        public virtual unsafe bool Transcode(bool forceInputEos)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // The flag is passed unchanged, and Java's boolean result is returned directly.
            args[0] = new JniArgumentValue(forceInputEos);
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("transcode.(Z)Z", this, args);
        }
    }
}
