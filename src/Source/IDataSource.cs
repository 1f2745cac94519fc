/*
 * Declares the managed interface for a Java media source and a wrapper class that forwards each
 * call across JNI. When managed code calls an IDataSourceInvoker, the wrapper looks up the Java
 * method ID once per instance against the object's runtime class, packs the arguments into a
 * JValue array on the stack and invokes the Java method. The static n_ methods carry calls the
 * other way. Each Get...Handler builds and caches one delegate for the Java method named in the
 * interface's Register attribute, and that delegate finds the managed peer for the Java this and
 * calls the interface member on it. The constructor must finish before any call, because every
 * method ID lookup uses the class reference it creates, and Dispose releases that reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Source
{
	/// <summary>
	/// The third argument names the type the runtime uses to wrap a Java object of this interface
	/// when that object has no managed peer of its own.
	/// </summary>
	[global::Android.Runtime.Register("com/telvavo/transcoder/source/DataSource", "", "TelvaVo.TranscoderLib.Source.IDataSourceInvoker")]
	public interface IDataSource : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		/// <summary>
		/// Each Register on a member gives three strings: the Java method name, its JNI signature,
		/// and a connector naming the invoker's static handler that supplies the callback delegate.
		/// If a managed signature changes without these strings changing to match, the Java method
		/// and the managed member no longer line up.
		/// </summary>
		[global::Android.Runtime.Register("canReadTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)Z", "GetCanReadTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		bool CanReadTrack(TrackType type);

		long DurationUs
		{
			// The signature ()J is a Java method with no arguments that returns a long, so the
			// value crosses as a 64-bit integer with no conversion.
			[global::Android.Runtime.Register("getDurationUs", "()J", "GetGetDurationUsHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
			get;
		}

		/// <summary>
		/// The signature ()[D returns a Java double array, and the invoker copies it into a new
		/// managed array.
		/// </summary>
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
		/// DataSource$Chunk in the signature is a nested Java class, which is bound on the managed
		/// side as DataSourceChunk.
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
		/// The signature (J)J takes one long and returns one long.
		/// </summary>
		[global::Android.Runtime.Register("seekTo", "(J)J", "GetSeekTo_JHandler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		long SeekTo(long desiredTimestampUs);

		[global::Android.Runtime.Register("selectTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)V", "GetSelectTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler:TelvaVo.TranscoderLib.Source.IDataSourceInvoker, Dalvilio.Transcoder")]
		void SelectTrack(TrackType type);
	}

	/// <summary>
	/// DoNotGenerateAcw = true means no Java callable wrapper is emitted for this class. It only
	/// wraps Java objects that already implement the interface.
	/// </summary>
	[Register("com/telvavo/transcoder/source/DataSource", DoNotGenerateAcw = true)]
	internal class IDataSourceInvoker : Java.Lang.Object, IDataSource
	{
		/// <summary>
		/// Holds the JNI type of the Java interface. java_class_ref and ThresholdType both read
		/// from it, and as a static readonly field it is set before Validate first needs it.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/source/DataSource", typeof(IDataSourceInvoker));

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance. It is taken in the
		/// constructor and released in Dispose, and every GetMethodID call resolves against it so
		/// that the implementing class's method is found.
		/// </summary>
		private IntPtr class_ref;

		/// <summary>
		/// Each cb_ field caches, for all instances, the delegate that wraps one n_ method. Each
		/// id_ field caches a Java method ID for one instance, and IntPtr.Zero means it has not
		/// been looked up yet.
		/// </summary>
		private static Delegate cb_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		private IntPtr id_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		private static Delegate cb_getDurationUs;
		private IntPtr id_getDurationUs;
		private static Delegate cb_getLocation;
		private IntPtr id_getLocation;
		private static Delegate cb_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_;
		private IntPtr id_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_;
		private static Delegate cb_isDrained;
		private IntPtr id_isDrained;
		private static Delegate cb_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_;
		private IntPtr id_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_;
		private static Delegate cb_getOrientation;
		private IntPtr id_getOrientation;
		private static Delegate cb_getReadUs;
		private IntPtr id_getReadUs;
		private static Delegate cb_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		private IntPtr id_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		private static Delegate cb_rewind;
		private IntPtr id_rewind;
		private static Delegate cb_seekTo_J;
		private IntPtr id_seekTo_J;
		private static Delegate cb_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		private IntPtr id_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_;

		/// <summary>
		/// Handle of the Java interface class itself, used only by Validate for the instance-of
		/// test.
		/// </summary>
		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// ThresholdClass and ThresholdType report the instance's runtime class and the managed
		/// peer type to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Returns the managed peer for a JNI handle. transfer decides whether this call takes
		/// ownership of the reference.
		/// </summary>
		public static IDataSource GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IDataSource>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			// Validate runs inside the base constructor call. An object that does not implement
			// the Java interface therefore throws InvalidCastException before class_ref is set,
			// and the message names both the actual Java class and the expected interface.
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.source.DataSource"));
			}
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			// The class reference is deleted only if the constructor set it. The field is then
			// zeroed, so a second Dispose does not delete it again, and base.Dispose releases the
			// instance handle last.
			if (class_ref != IntPtr.Zero)
			{
				JNIEnv.DeleteGlobalRef(class_ref);
			}
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public IDataSourceInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference for class_ref, and the local one is
			// deleted so it does not occupy the local reference table.
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		private static Delegate GetCanReadTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler()
		{
			// The delegate is created on the first request and the same one is returned after
			// that. JNINativeWrapper.CreateDelegate wraps the n_ method so it can serve as a
			// native callback.
			if (cb_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_ == null)
			{
				cb_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_Z(n_CanReadTrack_Lcom_telvavo_transcoder_engine_TrackType_));
			}
			return cb_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		}

		private static bool n_CanReadTrack_Lcom_telvavo_transcoder_engine_TrackType_(IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			// This path is entered from Java. Both JNI references belong to the caller's frame,
			// hence DoNotTransfer, and the call goes to whichever managed peer the this handle
			// resolves to.
			IDataSource dataSource = GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			return dataSource.CanReadTrack(type);
		}

		public unsafe bool CanReadTrack(TrackType type)
		{
			// The method ID is resolved only once per instance, on the first call, and reused
			// afterwards.
			if (id_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_ == IntPtr.Zero)
			{
				id_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_ = JNIEnv.GetMethodID(class_ref, "canReadTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)Z");
			}
			JValue* args = stackalloc JValue[1];
			// A null type is sent as IntPtr.Zero, so Java receives null. The stack array lives
			// only for this call.
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			return JNIEnv.CallBooleanMethod(Handle, id_canReadTrack_Lcom_telvavo_transcoder_engine_TrackType_, args);
		}

		private static Delegate GetGetDurationUsHandler()
		{
			if (cb_getDurationUs == null)
			{
				cb_getDurationUs = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetDurationUs));
			}
			return cb_getDurationUs;
		}

		private static long n_GetDurationUs(IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer for the Java this and returns its DurationUs as the JNI
			// long result.
			return GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DurationUs;
		}

		public long DurationUs
		{
			get
			{
				if (id_getDurationUs == IntPtr.Zero)
				{
					id_getDurationUs = JNIEnv.GetMethodID(class_ref, "getDurationUs", "()J");
				}
				// With no arguments, CallLongMethod is called without an argument array.
				return JNIEnv.CallLongMethod(Handle, id_getDurationUs);
			}
		}

		private static Delegate GetGetLocationHandler()
		{
			if (cb_getLocation == null)
			{
				cb_getLocation = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetLocation));
			}
			return cb_getLocation;
		}

		private static IntPtr n_GetLocation(IntPtr jnienv, IntPtr native__this)
		{
			// JNIEnv.NewArray copies the managed double array into a new Java array. Its local
			// reference is what Java receives as the return value.
			return JNIEnv.NewArray(GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetLocation());
		}

		public double[] GetLocation()
		{
			if (id_getLocation == IntPtr.Zero)
			{
				id_getLocation = JNIEnv.GetMethodID(class_ref, "getLocation", "()[D");
			}
			// CallObjectMethod returns a local reference to the Java array. GetArray with
			// TransferLocalRef copies the elements into a managed double[] and takes over that
			// reference so it is released.
			return (double[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getLocation), JniHandleOwnership.TransferLocalRef, typeof(double));
		}

		private static Delegate GetGetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_Handler()
		{
			if (cb_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_ == null)
			{
				cb_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_GetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_));
			}
			return cb_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_;
		}

		private static IntPtr n_GetTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_(IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			IDataSource dataSource = GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a local reference to the MediaFormat that the managed
			// implementation returned.
			return JNIEnv.ToLocalJniHandle(dataSource.GetTrackFormat(type));
		}

		public unsafe MediaFormat GetTrackFormat(TrackType type)
		{
			if (id_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_ == IntPtr.Zero)
			{
				id_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_ = JNIEnv.GetMethodID(class_ref, "getTrackFormat", "(Lcom/telvavo/transcoder/engine/TrackType;)Landroid/media/MediaFormat;");
			}
			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			// With TransferLocalRef, the MediaFormat peer takes ownership of the returned local
			// reference, so the reference is not released separately here.
			return GetObject<MediaFormat>(JNIEnv.CallObjectMethod(Handle, id_getTrackFormat_Lcom_telvavo_transcoder_engine_TrackType_, args), JniHandleOwnership.TransferLocalRef);
		}

		private static Delegate GetIsDrainedHandler()
		{
			if (cb_isDrained == null)
			{
				cb_isDrained = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_IsDrained));
			}
			return cb_isDrained;
		}

		private static bool n_IsDrained(IntPtr jnienv, IntPtr native__this)
		{
			// Same pattern as n_GetDurationUs, but the Java boolean is returned.
			return GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsDrained;
		}

		public bool IsDrained
		{
			get
			{
				if (id_isDrained == IntPtr.Zero)
				{
					id_isDrained = JNIEnv.GetMethodID(class_ref, "isDrained", "()Z");
				}
				return JNIEnv.CallBooleanMethod(Handle, id_isDrained);
			}
		}

		private static Delegate GetReadTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_Handler()
		{
			if (cb_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_ == null)
			{
				cb_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_ReadTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_));
			}
			return cb_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_;
		}

		private static void n_ReadTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_(IntPtr jnienv, IntPtr native__this, IntPtr native_chunk)
		{
			IDataSource dataSource = GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The chunk is resolved from the caller's reference without taking ownership and is
			// passed on to the implementation.
			DataSourceChunk chunk = GetObject<DataSourceChunk>(native_chunk, JniHandleOwnership.DoNotTransfer);
			dataSource.ReadTrack(chunk);
		}

		public unsafe void ReadTrack(DataSourceChunk chunk)
		{
			if (id_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_ == IntPtr.Zero)
			{
				id_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_ = JNIEnv.GetMethodID(class_ref, "readTrack", "(Lcom/telvavo/transcoder/source/DataSource$Chunk;)V");
			}
			JValue* args = stackalloc JValue[1];
			// CallVoidMethod matches the void return in the Java signature. A null chunk is sent
			// as a null reference.
			args[0] = new JValue(chunk == null ? IntPtr.Zero : chunk.Handle);
			JNIEnv.CallVoidMethod(Handle, id_readTrack_Lcom_telvavo_transcoder_source_DataSource_Chunk_, args);
		}

		private static Delegate GetGetOrientationHandler()
		{
			if (cb_getOrientation == null)
			{
				cb_getOrientation = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetOrientation));
			}
			return cb_getOrientation;
		}

		private static int n_GetOrientation(IntPtr jnienv, IntPtr native__this)
		{
			return GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Orientation;
		}

		public int Orientation
		{
			get
			{
				if (id_getOrientation == IntPtr.Zero)
				{
					id_getOrientation = JNIEnv.GetMethodID(class_ref, "getOrientation", "()I");
				}
				return JNIEnv.CallIntMethod(Handle, id_getOrientation);
			}
		}

		private static Delegate GetGetReadUsHandler()
		{
			if (cb_getReadUs == null)
			{
				cb_getReadUs = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetReadUs));
			}
			return cb_getReadUs;
		}

		private static long n_GetReadUs(IntPtr jnienv, IntPtr native__this)
		{
			return GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReadUs;
		}

		public long ReadUs
		{
			get
			{
				if (id_getReadUs == IntPtr.Zero)
				{
					id_getReadUs = JNIEnv.GetMethodID(class_ref, "getReadUs", "()J");
				}
				// Works like DurationUs but calls a separate Java method, getReadUs, with its own
				// cached ID.
				return JNIEnv.CallLongMethod(Handle, id_getReadUs);
			}
		}

		private static Delegate GetReleaseTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler()
		{
			if (cb_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_ == null)
			{
				cb_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_ReleaseTrack_Lcom_telvavo_transcoder_engine_TrackType_));
			}
			return cb_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		}

		private static void n_ReleaseTrack_Lcom_telvavo_transcoder_engine_TrackType_(IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			IDataSource dataSource = GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			// The type is resolved without taking ownership and passed to the managed
			// ReleaseTrack.
			dataSource.ReleaseTrack(type);
		}

		public unsafe void ReleaseTrack(TrackType type)
		{
			if (id_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_ == IntPtr.Zero)
			{
				id_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_ = JNIEnv.GetMethodID(class_ref, "releaseTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)V");
			}
			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			// Passes the track type the same way CanReadTrack does and expects no result.
			JNIEnv.CallVoidMethod(Handle, id_releaseTrack_Lcom_telvavo_transcoder_engine_TrackType_, args);
		}

		private static Delegate GetRewindHandler()
		{
			if (cb_rewind == null)
			{
				cb_rewind = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Rewind));
			}
			return cb_rewind;
		}

		private static void n_Rewind(IntPtr jnienv, IntPtr native__this)
		{
			// Rewind has no arguments and no result, so the handler only resolves the peer and
			// forwards the call.
			GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Rewind();
		}

		public void Rewind()
		{
			if (id_rewind == IntPtr.Zero)
			{
				id_rewind = JNIEnv.GetMethodID(class_ref, "rewind", "()V");
			}
			// No argument array is needed because the Java method takes nothing.
			JNIEnv.CallVoidMethod(Handle, id_rewind);
		}

		private static Delegate GetSeekTo_JHandler()
		{
			if (cb_seekTo_J == null)
			{
				cb_seekTo_J = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPJ_J(n_SeekTo_J));
			}
			return cb_seekTo_J;
		}

		private static long n_SeekTo_J(IntPtr jnienv, IntPtr native__this, long desiredTimestampUs)
		{
			// desiredTimestampUs arrives as a JNI long and is passed straight through. No
			// conversion or range check is done in either direction.
			return GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SeekTo(desiredTimestampUs);
		}

		public unsafe long SeekTo(long desiredTimestampUs)
		{
			if (id_seekTo_J == IntPtr.Zero)
			{
				id_seekTo_J = JNIEnv.GetMethodID(class_ref, "seekTo", "(J)J");
			}
			JValue* args = stackalloc JValue[1];
			// The long goes directly into the JValue slot. For example, SeekTo(5000) sends 5000
			// and returns whatever long the Java method produces, unchanged.
			args[0] = new JValue(desiredTimestampUs);
			return JNIEnv.CallLongMethod(Handle, id_seekTo_J, args);
		}

		private static Delegate GetSelectTrack_Lcom_telvavo_transcoder_engine_TrackType_Handler()
		{
			if (cb_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_ == null)
			{
				cb_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SelectTrack_Lcom_telvavo_transcoder_engine_TrackType_));
			}
			return cb_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_;
		}

		private static void n_SelectTrack_Lcom_telvavo_transcoder_engine_TrackType_(IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			IDataSource dataSource = GetObject<IDataSource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			// Resolves both peers and forwards the call to SelectTrack.
			dataSource.SelectTrack(type);
		}

		public unsafe void SelectTrack(TrackType type)
		{
			if (id_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_ == IntPtr.Zero)
			{
				id_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_ = JNIEnv.GetMethodID(class_ref, "selectTrack", "(Lcom/telvavo/transcoder/engine/TrackType;)V");
			}
			JValue* args = stackalloc JValue[1];
			// As with the other single-object calls, a null type becomes IntPtr.Zero.
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			JNIEnv.CallVoidMethod(Handle, id_selectTrack_Lcom_telvavo_transcoder_engine_TrackType_, args);
		}
	}
}
