/*
 * Wraps a Java object that implements the TrackTranscoder interface so managed code can use it as
 * ITrackTranscoder, and routes calls from Java back to managed implementations. Outgoing calls
 * look up a JNI method ID on the object's runtime class the first time they run. They cache that
 * ID in a per-instance field and then call through JNIEnv. Incoming calls arrive at the static n_
 * callbacks, each wrapped once in a cached delegate, which find the managed object for the Java
 * handle and call the matching member. The constructor must pass Validate and create the global
 * class reference before any member works, and Dispose deletes that reference.
 */
using System;
using Android.Media;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Transcode
{
    [Register("com/telvavo/transcoder/transcode/TrackTranscoder", DoNotGenerateAcw = true)]
    internal class ITrackTranscoderInvoker : Java.Lang.Object, ITrackTranscoder
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/transcode/TrackTranscoder", typeof(ITrackTranscoderInvoker));

        /// <summary>
        /// Global reference to the wrapped object's runtime class, created in the constructor and
        /// deleted in Dispose; every method ID below is looked up against it.
        /// </summary>
        private IntPtr class_ref;

        /// <summary>
        /// Callback delegates are static and shared by all instances, while the method ID fields
        /// are per instance because each wrapped object may have a different runtime class.
        /// </summary>
        private static Delegate cb_isFinished;
        private IntPtr id_isFinished;
        private static Delegate cb_release;
        private IntPtr id_release;
        private static Delegate cb_setUp_Landroid_media_MediaFormat_;
        private IntPtr id_setUp_Landroid_media_MediaFormat_;
        private static Delegate cb_transcode_Z;
        private IntPtr id_transcode_Z;

        /// <summary>
        /// Class reference of the interface itself, used only to check that an incoming handle
        /// implements it.
        /// </summary>
        private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => class_ref;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Returns the managed ITrackTranscoder for a Java handle; transfer governs whether
        /// ownership of the passed reference moves to the result.
        /// </summary>
        public static ITrackTranscoder GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return GetObject<ITrackTranscoder>(handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor, so a handle whose object does not implement the
        /// interface throws InvalidCastException naming its real Java class, and no wrapper is
        /// built.
        /// </summary>
        private static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
            {
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.transcode.TrackTranscoder"));
            }
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            // The zero check plus the reset mean the global reference is deleted only once, even
            // if Dispose runs again.
            if (class_ref != IntPtr.Zero)
            {
                JNIEnv.DeleteGlobalRef(class_ref);
            }
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public ITrackTranscoderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass yields a local reference that lives only for the current JNI frame;
            // promoting it to a global reference keeps it valid across later calls, and the local
            // one is freed at once.
            IntPtr localRef = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        private static Delegate GetIsFinishedHandler()
        {
            // Creates the delegate on first request only; holding it in a static field stops the
            // garbage collector from reclaiming it while Java may still call through it.
            if (cb_isFinished == null)
            {
                cb_isFinished = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsFinished));
            }
            return cb_isFinished;
        }

        /// <summary>
        /// Java-to-managed entry point: finds the managed object for native__this without taking
        /// over the reference, then returns its IsFinished value.
        /// </summary>
        private static bool n_IsFinished(IntPtr jnienv, IntPtr native__this)
        {
            return GetObject<ITrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsFinished;
        }

        public bool IsFinished
        {
            get
            {
                // A zero ID means not looked up yet, so the lookup costs one JNI call per
                // instance; resolving on the runtime class finds the implementation's own method.
                if (id_isFinished == IntPtr.Zero)
                {
                    id_isFinished = JNIEnv.GetMethodID(class_ref, "isFinished", "()Z");
                }
                return JNIEnv.CallBooleanMethod(Handle, id_isFinished);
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
            GetObject<ITrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Release();
        }

        public void Release()
        {
            if (id_release == IntPtr.Zero)
            {
                id_release = JNIEnv.GetMethodID(class_ref, "release", "()V");
            }
            JNIEnv.CallVoidMethod(Handle, id_release);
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
        /// Both the transcoder and the format are looked up without taking ownership, because Java
        /// still owns the references it passed in.
        /// </summary>
        private static void n_SetUp_Landroid_media_MediaFormat_(IntPtr jnienv, IntPtr native__this, IntPtr native_desiredOutputFormat)
        {
            ITrackTranscoder transcoder = GetObject<ITrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MediaFormat desiredOutputFormat = GetObject<MediaFormat>(native_desiredOutputFormat, JniHandleOwnership.DoNotTransfer);
            transcoder.SetUp(desiredOutputFormat);
        }

        public unsafe void SetUp(MediaFormat desiredOutputFormat)
        {
            if (id_setUp_Landroid_media_MediaFormat_ == IntPtr.Zero)
            {
                id_setUp_Landroid_media_MediaFormat_ = JNIEnv.GetMethodID(class_ref, "setUp", "(Landroid/media/MediaFormat;)V");
            }
            JValue* args = stackalloc JValue[1];
            // A null format reaches Java as a null reference.
            args[0] = new JValue(desiredOutputFormat == null ? IntPtr.Zero : desiredOutputFormat.Handle);
            JNIEnv.CallVoidMethod(Handle, id_setUp_Landroid_media_MediaFormat_, args);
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
            return GetObject<ITrackTranscoder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Transcode(forceInputEos);
        }

        public unsafe bool Transcode(bool forceInputEos)
        {
            if (id_transcode_Z == IntPtr.Zero)
            {
                id_transcode_Z = JNIEnv.GetMethodID(class_ref, "transcode", "(Z)Z");
            }
            JValue* args = stackalloc JValue[1];
            // The flag is passed to Java unchanged, and Java's boolean result is returned as is.
            args[0] = new JValue(forceInputEos);
            return JNIEnv.CallBooleanMethod(Handle, id_transcode_Z, args);
        }
    }
}
