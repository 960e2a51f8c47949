// Stands in for Google Play Games' saved-game client: each slot is a file named after it under
// SavedGames/ beside the PlayerPrefs file. Each call answers on the next frame, as the service
// answers later, in the plug-in's callback order.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, TimeoutError = -1, InternalError = -2, AuthenticationError = -3, BadInputError = -4 }

	public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);

	public interface IConflictResolver
	{
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);
	}

	public interface ISavedGameMetadata
	{
	}

	public struct SavedGameMetadataUpdate
	{
		public struct Builder
		{
			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate();
			}
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}

	class LocalSavedGame : ISavedGameMetadata
	{
		public readonly string Path;

		public LocalSavedGame(string filename)
		{
			Path = System.IO.Path.Combine(Engine.DataDir, "SavedGames", filename);
		}
	}

	// Runs a callback on the next frame, on a kept object of its own.
	class LaterCallbacks : MonoBehaviour
	{
		static LaterCallbacks runner;

		public static void Run(Action action)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("SavedGameCallbacks");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<LaterCallbacks>();
			}
			runner.StartCoroutine(NextFrame(action));
		}

		static IEnumerator NextFrame(Action action)
		{
			yield return null;
			action();
		}
	}

	class LocalSavedGameClient : ISavedGameClient
	{
		/// <summary>
		/// The data source, the prefetch flag and the conflict callback are ignored, so a conflict
		/// is never raised here, whereas the plug-in calls the conflict callback when saved copies
		/// disagree.
		/// </summary>
		public void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			if (!Social.localUser.authenticated)
				LaterCallbacks.Run(() => completedCallback(SavedGameRequestStatus.AuthenticationError, null));
			else
				LaterCallbacks.Run(() => completedCallback(SavedGameRequestStatus.Success, new LocalSavedGame(filename)));
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			LocalSavedGame game = (LocalSavedGame)metadata;
			byte[] data = File.Exists(game.Path) ? File.ReadAllBytes(game.Path) : new byte[0];
			LaterCallbacks.Run(() => completedCallback(SavedGameRequestStatus.Success, data));
		}

		/// <summary>
		/// The metadata update is ignored and the file is written during this call; only the
		/// callback waits a frame.
		/// </summary>
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			LocalSavedGame game = (LocalSavedGame)metadata;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(game.Path));
			File.WriteAllBytes(game.Path, updatedBinaryData);
			LaterCallbacks.Run(() => callback(SavedGameRequestStatus.Success, game));
		}
	}
}
