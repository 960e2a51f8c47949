/*
 * Declares an internal delegate for reporting progress on an id with a bool callback, and an
 * internal interface for client work done per platform. The interface sets popup gravity, fetches
 * player stats through a callback, creates a token client, and builds a platform configuration
 * from a PlayGamesClientConfiguration. Two of its methods take a native IntPtr to the API client.
 */
using UnityEngine;

namespace GooglePlayGames {
	internal delegate void ReportProgress (string id, double progress, System.Action<bool> callback);

	internal interface IClientImpl {

		void SetGravityForPopups (System.IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);

		void GetPlayerStats (System.IntPtr apiClientPtr,
		                     System.Action<GooglePlayGames.BasicApi.CommonStatusCodes,
		                     GooglePlayGames.BasicApi.PlayerStats> callback);

		TokenClient CreateTokenClient (bool reset);

		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration (GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);

	}
}
