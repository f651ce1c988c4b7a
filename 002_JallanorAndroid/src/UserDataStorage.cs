/*
 * Keeps the API access token in the storage named UserDataStorage and caches it in a field after
 * the first non-empty read. Setting the token writes it through to storage, and Clear removes it
 * from both places.
 */
using System;
using Newtonsoft.Json;
using Jallanor.Android.Storage;

namespace Jallanor.Android
{
	public class UserDataStorage : DataStorage<UserDataStorage>
	{
		#region Properties

		private const string KEY_STORAGE = "UserDataStorage";
		private const string KEY_API_ACCESS_TOKEN = "ApiAccessToken";

		private string _apiAccessToken;
		public string ApiAccessToken
		{
			get
			{
				if (_apiAccessToken == null)
				{
					var storedToken = _storage.Get(KEY_API_ACCESS_TOKEN);
					if (!String.IsNullOrEmpty(storedToken))
					{
						_apiAccessToken = storedToken;
					}
				}

				return _apiAccessToken;
			}

			set
			{
				// Null is ignored, so Clear is the only way to remove a stored token.
				if (value != null)
				{
					_apiAccessToken = value;
					_storage.Put(KEY_API_ACCESS_TOKEN, value);
				}
			}
		}

		#endregion

		#region Constructor

		public UserDataStorage() : base(KEY_STORAGE)
		{
		}

		#endregion

		public void Clear()
		{
			_apiAccessToken = null;
			_storage.Delete(KEY_API_ACCESS_TOKEN);
		}
	}
}
