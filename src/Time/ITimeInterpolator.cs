/*
 * Binds a Java time interpolator interface whose one method maps a track type and a long time to a
 * new long time. ITimeInterpolatorInvoker lets managed code call a Java implementation. Its
 * constructor validates the instance and stores a global class reference, and Interpolate resolves
 * the method ID against that class on first use before calling it. The static handler and
 * n_Interpolate carry calls from Java to a managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;
using TelvaVo.TranscoderLib.Engine;
using Android.Media;

namespace TelvaVo.TranscoderLib.Time
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/time/TimeInterpolator", "", "TelvaVo.TranscoderLib.Time.ITimeInterpolatorInvoker")]
	public interface ITimeInterpolator : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{

		[global::Android.Runtime.Register("interpolate", "(Lcom/telvavo/transcoder/engine/TrackType;J)J", "GetInterpolate_Lcom_telvavo_transcoder_engine_TrackType_JHandler:TelvaVo.TranscoderLib.Time.ITimeInterpolatorInvoker, Dalvilio.Transcoder")]
		long Interpolate(TrackType type, long time);
	}

	[Register("com/telvavo/transcoder/time/TimeInterpolator", DoNotGenerateAcw = true)]
	internal class ITimeInterpolatorInvoker : Java.Lang.Object, ITimeInterpolator
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/time/TimeInterpolator", typeof(ITimeInterpolatorInvoker));

		private IntPtr class_ref;

		private static Delegate cb_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J;
		/// <summary>
		/// Per-instance method ID for interpolate, zero until Interpolate first runs.
		/// </summary>
		private IntPtr id_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J;

		private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => _members.ManagedPeerType;

		public static ITimeInterpolator GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<ITimeInterpolator>(handle, transfer);
		}

		private static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.telvavo.transcoder.time.TimeInterpolator"));
			}
			return handle;
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the class reference once and zeroes it before the base releases the
			// instance.
			if (class_ref != IntPtr.Zero)
			{
				JNIEnv.DeleteGlobalRef(class_ref);
			}
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public ITimeInterpolatorInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			IntPtr localRef = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localRef);
			JNIEnv.DeleteLocalRef(localRef);
		}

		private static Delegate GetInterpolate_Lcom_telvavo_transcoder_engine_TrackType_JHandler()
		{
			if (cb_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J == null)
			{
				// Created on the first request and then reused for every later registration
				// lookup.
				cb_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLJ_J(n_Interpolate_Lcom_telvavo_transcoder_engine_TrackType_J));
			}
			return cb_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J;
		}

		private static long n_Interpolate_Lcom_telvavo_transcoder_engine_TrackType_J(IntPtr jnienv, IntPtr native__this, IntPtr native_type, long time)
		{
			// time crosses as a JNI long and is passed on unchanged. The result returns to Java
			// the same way.
			ITimeInterpolator timeInterpolator = GetObject<ITimeInterpolator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TrackType type = GetObject<TrackType>(native_type, JniHandleOwnership.DoNotTransfer);
			return timeInterpolator.Interpolate(type, time);
		}

		public unsafe long Interpolate(TrackType type, long time)
		{
			if (id_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J == IntPtr.Zero)
			{
				id_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J = JNIEnv.GetMethodID(class_ref, "interpolate", "(Lcom/telvavo/transcoder/engine/TrackType;J)J");
			}
			// There are two slots: the track type reference, with null sent as IntPtr.Zero, and
			// the time. For example, Interpolate(type, 1000) sends 1000 and returns the Java
			// method's long result as is.
			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(type == null ? IntPtr.Zero : type.Handle);
			args[1] = new JValue(time);
			return JNIEnv.CallLongMethod(Handle, id_interpolate_Lcom_telvavo_transcoder_engine_TrackType_J, args);
		}
	}
}
