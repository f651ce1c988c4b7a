/*
 * Caches the contest list and detailed contests as JSON strings in one storage group. Each
 * detailed contest has its own id-based key. The set of stored ids is persisted under a separate
 * key so Clear can delete every per-contest entry, and the constructor reloads that set so it
 * survives restarts.
 */
using System;
using System.Collections.Generic;
using Jallanor.Data.Models;
using Newtonsoft.Json;

namespace Jallanor.Android.Storage
{
    public class ContestDataStorage : DataStorage<ContestDataStorage>
    {
        private const string KEY_STORAGE = "ContestDataStorage";
        private const string KEY_CONTESTS = "Contests";
        private const string KEY_CONTEST_STORED = "Contest:Stored";
        /// <summary>
        /// Formatted with the contest id, e.g. id 42 gives "Contest:42".
        /// </summary>
        private const string KEY_CONTEST_BY_ID = "Contest:{0}";

        /// <summary>
        /// In-memory copy of the persisted id set, kept in step by SetContest and Clear.
        /// </summary>
        private HashSet<int> _storedContests;

        public ContestDataStorage()
            : base(KEY_STORAGE)
        {
            if (this._storage.Get(KEY_CONTEST_STORED) != null)
            {
                this._storedContests = JsonConvert.DeserializeObject<HashSet<int>>(this._storage.Get(KEY_CONTEST_STORED));
            }
            else
            {
                this._storedContests = new HashSet<int>();
            }
        }

        public IEnumerable<Contest> Contests
        {
            set
            {
                // Assigning null leaves the stored list untouched; only Clear removes it.
                if (value != null)
                {
                    this._storage.Put(KEY_CONTESTS, JsonConvert.SerializeObject(value));
                }
            }

            get
            {
                var json = this._storage.Get(KEY_CONTESTS);

                if (json != null)
                {
                    return JsonConvert.DeserializeObject<IEnumerable<Contest>>(json);
                }

                // Null when no list has been stored.
                return null;
            }
        }

        public DetailedContest GetContest(int id)
        {
            var key = String.Format(KEY_CONTEST_BY_ID, id);
            var json = this._storage.Get(key);

            if (json != null)
            {
                return JsonConvert.DeserializeObject<DetailedContest>(json);
            }

            return null;
        }

        public void SetContest(int id, DetailedContest contest)
        {
            if (contest != null)
            {
                // Storing the same id twice keeps one set entry and overwrites its JSON.
                this._storedContests.Add(id);

                var key = String.Format(KEY_CONTEST_BY_ID, id);
                this._storage.Put(key, JsonConvert.SerializeObject(contest));
                // The whole id set is rewritten after each store.
                this._storage.Put(KEY_CONTEST_STORED, JsonConvert.SerializeObject(_storedContests));
            }
        }

        public void Clear()
        {
            foreach (var item in this._storedContests)
            {
                this._storage.Delete(String.Format(KEY_CONTEST_BY_ID, item));
            }

            // Memory and persisted id sets are both emptied so they stay consistent.
            this._storedContests = new HashSet<int>();
            this._storage.Delete(KEY_CONTEST_STORED);
            this._storage.Delete(KEY_CONTESTS);
        }
    }
}
