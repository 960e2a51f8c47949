// Stand-in for the Unity engine's Social API; the sign-in plug-in's stand-in sets Social.Active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;

		// Until a plug-in activates itself, a local platform whose user is not signed in.
		public static ISocialPlatform Active
		{
			get { return active ?? (active = new LocalPlatform()); }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		sealed class LocalPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }

			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				if (callback != null)
					callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}
}
