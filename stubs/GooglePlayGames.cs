// Stand-in for the Google Play Games sign-in service (GooglePlayGames.PlayGamesPlatform): a sign-in
// succeeds at once, unless a test has set rechazar.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform , ILocalUser
	{
		/// <summary>
		/// Set only by tests: sign-ins are refused.
		/// </summary>
		public static bool rechazar;

		static readonly PlayGamesPlatform instancia = new PlayGamesPlatform();
		bool autenticado;

		public ILocalUser localUser => this;

		public static void Activate() => Social.Active = instancia;

		public void Authenticate( Action<bool> callback )
		{
			autenticado = !rechazar;
			callback( autenticado );
		}

		public void SignOut() => autenticado = false;
	}
}
