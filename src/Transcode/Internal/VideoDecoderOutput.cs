/*
 * Gives managed code a peer for a Java VideoDecoderOutput object. The parameterless constructor
 * creates it, and each member forwards to the Java method of the same name (getSurface, drawFrame,
 * release, setRotation and setScale) through the _members cache. Each member also has a static n_
 * callback so Java can reach a managed override. The class keeps no state of its own beyond the
 * cached delegates and the shared member table.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Transcode.Internal
{

	[global::Android.Runtime.Register ("com/telvavo/transcoder/transcode/internal/VideoDecoderOutput", DoNotGenerateAcw=true)]
	public class VideoDecoderOutput : global::Java.Lang.Object {
		protected VideoDecoderOutput (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoDecoderOutput']/constructor[@name='VideoDecoderOutput' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe VideoDecoderOutput () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// The no-argument constructor needs no argument array, so null is passed in its place.
			JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static global::System.Delegate? cb_getSurface;
		#pragma warning disable 0169
		static global::System.Delegate GetGetSurfaceHandler ()
		{
			// The delegate is created on first request and cached for all later registrations.
			if (cb_getSurface == null)
				cb_getSurface = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSurface);
			return cb_getSurface;
		}

		static IntPtr n_GetSurface (IntPtr jnienv, IntPtr native__this)
		{
			// The managed override's Surface goes back as a new local JNI reference, the form in
			// which a native method returns an object to Java.
			return Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<VideoDecoderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Surface);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Overriding this getter in a subclass is what n_GetSurface dispatches to.
		/// </summary>
		public virtual unsafe global::Android.Views.Surface Surface {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoDecoderOutput']/method[@name='getSurface' and count(parameter)=0]"
			[Register ("getSurface", "()Landroid/view/Surface;", "GetGetSurfaceHandler")]
			get {
				// TransferLocalRef makes the returned peer take over the call's local reference.
				// The null-forgiving operator only affects compiler checks, so a null result from
				// Java still comes back as null.
				return Java.Lang.Object.GetObject<Android.Views.Surface> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSurface.()Landroid/view/Surface;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_drawFrame;
#pragma warning disable 0169
		static Delegate GetDrawFrameHandler ()
		{
			if (cb_drawFrame is null)
				cb_drawFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DrawFrame);
			return cb_drawFrame;
		}

		static void n_DrawFrame (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<VideoDecoderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DrawFrame ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoDecoderOutput']/method[@name='drawFrame' and count(parameter)=0]"
		[Register ("drawFrame", "()V", "GetDrawFrameHandler")]
		public virtual unsafe void DrawFrame ()
		{
			// drawFrame takes no arguments, so null replaces the argument array. From a subclass
			// the call goes to the Java implementation non-virtually, so a base call does not
			// recurse.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("drawFrame.()V", this, null);
		}

		static Delegate? cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release is null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<VideoDecoderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Release ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoDecoderOutput']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			// This calls only the Java release; this managed peer is not disposed and its Handle
			// stays set.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("release.()V", this, null);
		}

		static Delegate? cb_setRotation_I;
#pragma warning disable 0169
		static Delegate GetSetRotation_IHandler ()
		{
			if (cb_setRotation_I is null)
				cb_setRotation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetRotation_I);
			return cb_setRotation_I;
		}
		
		/// <summary>
		/// The rotation arrives as a raw Java int and is passed on unchanged; this code sets no
		/// range on it.
		/// </summary>
		static void n_SetRotation_I (IntPtr jnienv, IntPtr native__this, int rotation)
		{
			var __this = Java.Lang.Object.GetObject<VideoDecoderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetRotation (rotation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoDecoderOutput']/method[@name='setRotation' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setRotation", "(I)V", "GetSetRotation_IHandler")]
		public virtual unsafe void SetRotation (int rotation)
		{
			// There is one slot for the single int in the (I)V signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rotation);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setRotation.(I)V", this, __args);
		}

		static Delegate? cb_setScale_FF;
#pragma warning disable 0169
		static Delegate GetSetScale_FFHandler ()
		{
			if (cb_setScale_FF is null)
				cb_setScale_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_V) n_SetScale_FF);
			return cb_setScale_FF;
		}

		/// <summary>
		/// Both floats reach the override exactly as Java sent them.
		/// </summary>
		static void n_SetScale_FF (IntPtr jnienv, IntPtr native__this, float scaleX, float scaleY)
		{
			var __this = Java.Lang.Object.GetObject<VideoDecoderOutput> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetScale (scaleX, scaleY);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.transcoder.transcode.internal']/class[@name='VideoDecoderOutput']/method[@name='setScale' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("setScale", "(FF)V", "GetSetScale_FFHandler")]
		public virtual unsafe void SetScale (float scaleX, float scaleY)
		{
			// Order matters: slot 0 is scaleX and slot 1 is scaleY, matching (FF)V.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (scaleX);
			__args [1] = new JniArgumentValue (scaleY);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setScale.(FF)V", this, __args);
		}

		internal static new IntPtr class_ref {
			get {
				// Returns the JNI class reference of this type's Java class, hiding the base
				// property of the same name.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoDecoderOutput); }
		}

		public override Java.Interop.JniPeerMembers? JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Binds the JNI class name to this type. Each encoded "name.signature" string above must
		/// match its Java method exactly, because it is the lookup key here.
		/// </summary>
		private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/transcode/internal/VideoDecoderOutput", typeof (VideoDecoderOutput));
	}
}
