using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;

namespace TelvaVo.TranscoderLib.Remix
{
	[global::Android.Runtime.Register("com/telvavo/transcoder/remix/AudioRemixer", "", "TelvaVo.TranscoderLib.Remix.IAudioRemixerInvoker")]
	public interface IAudioRemixer : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/telvavo/transcoder/remix/AudioRemixer", typeof(IAudioRemixer));

		/// <summary>
		/// The interface constants are the remixers that AudioRemixer's obsolete members point to.
		/// </summary>
		[global::Android.Runtime.Register("DOWNMIX")]
		public static IAudioRemixer Downmix
		{
			get
			{
				const string __id = "DOWNMIX.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __v = _members.StaticFields.GetObjectValue(__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register("PASSTHROUGH")]
		public static IAudioRemixer Passthrough
		{
			get
			{
				const string __id = "PASSTHROUGH.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __v = _members.StaticFields.GetObjectValue(__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register("UPMIX")]
		public static IAudioRemixer Upmix
		{
			get
			{
				const string __id = "UPMIX.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __v = _members.StaticFields.GetObjectValue(__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Remixes the input's interleaved samples into the output's channel layout.
		/// </summary>
		[global::Android.Runtime.Register("remix", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;)V", "GetRemix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_Handler:TelvaVo.TranscoderLib.Remix.IAudioRemixerInvoker, Dalvilio.Transcoder")]
		void Remix(ShortBuffer inputBuffer, ShortBuffer outputBuffer);
	}
}
