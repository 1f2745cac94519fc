/*
 * Exposes the four constants of a Java enum to managed code. Each static property asks the
 * per-type JNI cache in _members for the static field named by its id string and wraps the
 * returned reference as a TrackStatus peer. The class keeps no state of its own: _members serves
 * both the field lookups and the peer-type queries of the overrides. The internal constructor lets
 * the runtime wrap handles it receives from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Engine {

	/// <summary>
	/// Binds the Java enum of what a transcoding does to a track: absent, removed, copied unchanged or
	/// re-encoded. Each constant is read from its static field, like TrackType's.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/engine/TrackStatus", DoNotGenerateAcw=true)]
	public sealed class TrackStatus : global::Java.Lang.Object {

		[Register ("ABSENT")]
		public static global::TelvaVo.TranscoderLib.Engine.TrackStatus Absent {
			get {
				// The id is the field name, a dot, then the field's JNI type signature; if it does
				// not match the Java field, the lookup fails at run time.
				const string __id = "ABSENT.Lcom/telvavo/transcoder/engine/TrackStatus;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the fresh local reference to GetObject, which then owns
				// it, so no separate delete follows.
				return global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Engine.TrackStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("REMOVED")]
		public static global::TelvaVo.TranscoderLib.Engine.TrackStatus Removed {
			get {
				const string __id = "REMOVED.Lcom/telvavo/transcoder/engine/TrackStatus;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Engine.TrackStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("PASS_THROUGH")]
		public static global::TelvaVo.TranscoderLib.Engine.TrackStatus PassThrough {
			get {
				const string __id = "PASS_THROUGH.Lcom/telvavo/transcoder/engine/TrackStatus;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Engine.TrackStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("REENCODED")]
		public static global::TelvaVo.TranscoderLib.Engine.TrackStatus Reencoded {
			get {
				const string __id = "REENCODED.Lcom/telvavo/transcoder/engine/TrackStatus;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Engine.TrackStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/engine/TrackStatus", typeof (TrackStatus));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both Threshold overrides tell the base Java.Lang.Object which Java class and managed
		/// type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java reference it already holds; no Java object is created
		/// here.
		/// </summary>
		internal TrackStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
