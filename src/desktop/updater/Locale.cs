/*
 * Holds the user-facing text of the update flow as two fixed key-to-text tables, one per language,
 * plus two parallel arrays of title-and-body tips. All of it is built once, when the Strings type
 * is first used, and no shown code changes it afterwards. A caller gets a table from For by
 * language code, reads its Rtl flag for layout direction, and looks texts up through the indexer,
 * which answers a missing key with the key itself. Several entries carry {0} or {1} placeholders
 * that the indexer returns unfilled, so formatting is left to whoever shows the text.
 */
using System;
using System.Collections.Generic;

namespace CalreLio.Updater
{
    /// <summary>
    /// Every string the wizard shows.
    /// </summary>
    public sealed class Strings
    {
        /// <summary>
        /// Set by the constructor and never changed afterwards: true for the Hebrew table and false
        /// for the English one. Because the flag lives on the table, choosing a table with For also
        /// fixes the reading direction, and no separate language check is needed to know it.
        /// </summary>
        public readonly bool Rtl;
        /// <summary>
        /// Key-to-text table for one language. It is filled by a collection initializer in the
        /// static field declarations and only read afterwards, through TryGetValue in the indexer.
        /// The dictionary uses the default string comparer, so keys match by exact, case-sensitive
        /// ordinal comparison: "Start" misses where "start" hits, and that miss then shows the raw
        /// key.
        /// </summary>
        private readonly Dictionary<string, string> _map;

        // An unknown key falls back to the key itself, so a missing string is visible rather than blank.
        public string this[string key]
        {
            // The indexer has only a getter, so a lookup never alters the table. A Dictionary
            // supports concurrent reads while nothing writes to it, and no shown code writes to
            // either table after initialization.
            get
            {
                // Receives the text when the lookup hits. On a miss, TryGetValue sets it to null,
                // and that null is never returned because the miss branch returns the key instead.
                string value;
                // Worked example on the English table: "close" returns "Close", while an unlisted
                // key such as "foo" returns "foo" itself. A null key never reaches this fallback,
                // because Dictionary.TryGetValue throws ArgumentNullException for null. Both
                // tables currently hold the same set of keys, so the fallback only shows for keys
                // that neither table lists.
                if (!_map.TryGetValue(key, out value)) return key;
                // A hit returns the stored text as is, placeholders included. For example,
                // "st_retry" on the English table comes back with {0} and {1} still in it, and
                // string.Format with 2 and 3 would turn it into "attempt 2 of 3".
                return value;
            }
        }

        /// <summary>
        /// Maps a language code to one of the two shared instances. It never constructs a new
        /// table, so repeated calls with the same code return the same object.
        /// </summary>
        public static Strings For(string lang)
        {
            // Only the exact, case-sensitive string "en" selects English. Every other value,
            // including null, "EN" and "en-US", falls through to Hebrew, which makes Hebrew the
            // default. Example: For("en").Rtl is false and For("fr").Rtl is true.
            return lang == "en" ? English : Hebrew;
        }

        /// <summary>
        /// The constructor is private, so the two static fields below are the only places a Strings
        /// is created, and For can only ever hand out one of those two instances.
        /// </summary>
        private Strings(bool rtl, Dictionary<string, string> map)
        {
            // The direction flag and the table are fixed together at construction. Both fields are
            // readonly, so an instance's reading direction and text table cannot be swapped after
            // it is built.
            Rtl = rtl;
            // Stores the caller's dictionary by reference. Each static field passes a dictionary
            // created inline in its own initializer, so no other reference to it exists, and it
            // can only be reached through the indexer.
            _map = map;
        }

        /// <summary>
        /// Hebrew table, created with Rtl true. Static readonly fields are initialized once, in
        /// declaration order, when the type is first used. Each entry goes through Dictionary.Add,
        /// so a repeated key would throw during that initialization, and every later use of Strings
        /// would then fail with TypeInitializationException. Among the err_ entries there is one
        /// for each code UpdateError.Classify creates: cancelled, offline, connection, timeout,
        /// tls, notfound, server, http, disk_full, disk and unknown.
        /// </summary>
        public static readonly Strings Hebrew = new Strings(true, new Dictionary<string, string>
        {
            // window
            { "window", "\u05E2\u05D3\u05DB\u05D5\u05DF \u05D2\u05E8\u05E1\u05D4 - CalreLio" },
            { "title", "\u05E2\u05D3\u05DB\u05D5\u05DF \u05D2\u05E8\u05E1\u05D4" },
            { "sub", "\u05D2\u05E8\u05E1\u05D4 \u05D7\u05D3\u05E9\u05D4 \u05D6\u05DE\u05D9\u05E0\u05D4. \u05D4\u05EA\u05D4\u05DC\u05D9\u05DA \u05D0\u05D5\u05D8\u05D5\u05DE\u05D8\u05D9 \u05D5\u05DC\u05D5\u05E7\u05D7 \u05D3\u05E7\u05D4 \u05D1\u05E2\u05E8\u05DA." },
            { "title_working", "\u05DE\u05E2\u05D3\u05DB\u05DF..." },
            { "sub_working", "\u05D0\u05E4\u05E9\u05E8 \u05DC\u05D4\u05E9\u05D0\u05D9\u05E8 \u05D0\u05EA \u05D4\u05D7\u05DC\u05D5\u05DF \u05E4\u05EA\u05D5\u05D7 \u05D5\u05DC\u05D7\u05D6\u05D5\u05E8 \u05D0\u05DC\u05D9\u05D5." },
            { "title_done", "\u05D4\u05E2\u05D3\u05DB\u05D5\u05DF \u05D4\u05D5\u05E9\u05DC\u05DD" },
            { "sub_done", "\u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05DE\u05E2\u05D5\u05D3\u05DB\u05E0\u05EA \u05DC\u05D2\u05E8\u05E1\u05D4 {0}." },
            { "title_failed", "\u05D4\u05E2\u05D3\u05DB\u05D5\u05DF \u05DC\u05D0 \u05D4\u05D5\u05E9\u05DC\u05DD" },
            { "sub_failed", "\u05DE\u05E9\u05D4\u05D5 \u05E0\u05E2\u05E6\u05E8 \u05D1\u05D0\u05DE\u05E6\u05E2. \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05E7\u05D9\u05D9\u05DE\u05EA \u05E9\u05DC\u05DA \u05DC\u05D0 \u05E0\u05E4\u05D2\u05E2\u05D4." },

            // discovery
            { "checking", "\u05D1\u05D5\u05D3\u05E7 \u05D0\u05DD \u05D9\u05E9 \u05D2\u05E8\u05E1\u05D4 \u05D7\u05D3\u05E9\u05D4..." },
            { "up_to_date", "\u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05DB\u05D1\u05E8 \u05DE\u05E2\u05D5\u05D3\u05DB\u05E0\u05EA" },
            { "up_to_date_msg", "\u05D0\u05EA\u05D4 \u05E2\u05DC \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D0\u05D7\u05E8\u05D5\u05E0\u05D4 ({0}). \u05D0\u05D9\u05DF \u05DE\u05D4 \u05DC\u05E2\u05D3\u05DB\u05DF." },

            // plain-language framing of what the update does
            { "whats_new", "\u05DE\u05D4 \u05D7\u05D3\u05E9" },
            { "how", "\u05DE\u05D4 \u05E7\u05D5\u05E8\u05D4 \u05E2\u05DB\u05E9\u05D9\u05D5" },
            { "how_1", "\u05DE\u05D5\u05E8\u05D9\u05D3\u05D9\u05DD \u05D0\u05EA \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D7\u05D3\u05E9\u05D4." },
            { "how_2", "\u05D1\u05D5\u05D3\u05E7\u05D9\u05DD \u05E9\u05D4\u05D9\u05D0 \u05D4\u05D2\u05D9\u05E2\u05D4 \u05E9\u05DC\u05DE\u05D4." },
            { "how_3", "\u05DE\u05EA\u05E7\u05D9\u05E0\u05D9\u05DD - \u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05E0\u05E1\u05D2\u05E8\u05EA \u05DC\u05E8\u05D2\u05E2." },
            { "how_4", "\u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05E0\u05E4\u05EA\u05D7\u05EA \u05DE\u05D7\u05D3\u05E9, \u05DE\u05E2\u05D5\u05D3\u05DB\u05E0\u05EA \u05D5\u05DE\u05D5\u05DB\u05E0\u05D4." },
            { "size", "\u05D2\u05D5\u05D3\u05DC \u05D4\u05D4\u05D5\u05E8\u05D3\u05D4:" },

            // consent
            { "accept", "\u05E7\u05E8\u05D0\u05EA\u05D9 \u05D5\u05D0\u05E0\u05D9 \u05DE\u05D0\u05E9\u05E8 \u05D0\u05EA \u05EA\u05E0\u05D0\u05D9 \u05D4\u05E9\u05D9\u05DE\u05D5\u05E9, \u05DE\u05D3\u05D9\u05E0\u05D9\u05D5\u05EA \u05D4\u05E4\u05E8\u05D8\u05D9\u05D5\u05EA \u05D5\u05D4\u05E6\u05D4\u05E8\u05EA \u05D4\u05E0\u05D2\u05D9\u05E9\u05D5\u05EA" },
            { "doc_terms", "\u05EA\u05E0\u05D0\u05D9 \u05E9\u05D9\u05DE\u05D5\u05E9" },
            { "doc_privacy", "\u05DE\u05D3\u05D9\u05E0\u05D9\u05D5\u05EA \u05E4\u05E8\u05D8\u05D9\u05D5\u05EA" },
            { "doc_accessibility", "\u05D4\u05E6\u05D4\u05E8\u05EA \u05E0\u05D2\u05D9\u05E9\u05D5\u05EA" },
            { "doc_loading", "\u05D8\u05D5\u05E2\u05DF \u05D0\u05EA \u05D4\u05DE\u05E1\u05DE\u05DA..." },
            { "doc_error", "\u05DC\u05D0 \u05D4\u05E6\u05DC\u05D7\u05E0\u05D5 \u05DC\u05D8\u05E2\u05D5\u05DF \u05D0\u05EA \u05D4\u05DE\u05E1\u05DE\u05DA. \u05D0\u05E4\u05E9\u05E8 \u05DC\u05E7\u05E8\u05D5\u05D0 \u05D0\u05D5\u05EA\u05D5 \u05D1\u05D0\u05EA\u05E8." },
            { "got_it", "\u05D4\u05D1\u05E0\u05EA\u05D9" },

            // actions
            { "start", "\u05D4\u05EA\u05D7\u05DC \u05E2\u05D3\u05DB\u05D5\u05DF" },
            { "later", "\u05DE\u05D0\u05D5\u05D7\u05E8 \u05D9\u05D5\u05EA\u05E8" },
            { "close", "\u05E1\u05D2\u05D5\u05E8" },
            { "retry", "\u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1" },
            { "start_app", "\u05D4\u05E4\u05E2\u05DC \u05D0\u05EA \u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4" },

            // progress steps
            { "step_download", "\u05D4\u05D5\u05E8\u05D3\u05D4" },
            { "step_verify", "\u05D0\u05D9\u05DE\u05D5\u05EA" },
            { "step_install", "\u05D4\u05EA\u05E7\u05E0\u05D4" },
            { "step_done", "\u05E1\u05D9\u05D5\u05DD" },

            { "st_download", "\u05DE\u05D5\u05E8\u05D9\u05D3 \u05D0\u05EA \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D7\u05D3\u05E9\u05D4..." },
            { "st_verify", "\u05D1\u05D5\u05D3\u05E7 \u05E9\u05D4\u05DB\u05D5\u05DC \u05D4\u05D2\u05D9\u05E2 \u05E9\u05DC\u05DD..." },
            { "st_wait_exit", "\u05DE\u05DE\u05EA\u05D9\u05DF \u05DC\u05E1\u05D2\u05D9\u05E8\u05EA \u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4..." },
            { "st_install", "\u05DE\u05EA\u05E7\u05D9\u05DF \u05D0\u05EA \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D7\u05D3\u05E9\u05D4. \u05D6\u05D4 \u05D4\u05E9\u05DC\u05D1 \u05D4\u05D0\u05E8\u05D5\u05DA - \u05D0\u05DC \u05EA\u05DB\u05D1\u05D4 \u05D0\u05EA \u05D4\u05DE\u05D7\u05E9\u05D1." },
            { "st_close_app", "\u05E1\u05D2\u05E8\u05D5 \u05D0\u05EA CalreLio \u05DB\u05D3\u05D9 \u05DC\u05D4\u05DE\u05E9\u05D9\u05DA - \u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05DE\u05DE\u05EA\u05D9\u05E0\u05D4 \u05DC\u05DB\u05DA." },
            { "st_check", "\u05DB\u05DE\u05E2\u05D8 \u05E1\u05D9\u05D9\u05DE\u05E0\u05D5..." },
            { "st_done", "\u05DE\u05D5\u05DB\u05DF." },

            // progress wait states
            { "st_slow", "\u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05DC\u05D5\u05E7\u05D7\u05EA \u05D9\u05D5\u05EA\u05E8 \u05D6\u05DE\u05DF \u05DE\u05D4\u05E8\u05D2\u05D9\u05DC. \u05D4\u05D9\u05D0 \u05E2\u05D3\u05D9\u05D9\u05DF \u05E8\u05E6\u05D4 - \u05E0\u05D0 \u05DC\u05D0 \u05DC\u05DB\u05D1\u05D5\u05EA \u05D0\u05EA \u05D4\u05DE\u05D7\u05E9\u05D1." },
            { "dont_close", "\u05D0\u05E4\u05E9\u05E8 \u05DC\u05D4\u05E9\u05D0\u05D9\u05E8 \u05D0\u05EA \u05D6\u05D4 \u05E8\u05E5 \u05D1\u05E8\u05E7\u05E2. \u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05EA\u05D9\u05E4\u05EA\u05D7 \u05DC\u05D1\u05D3 \u05D1\u05E1\u05D5\u05E3." },
            { "cant_close", "\u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05E4\u05D5\u05E2\u05DC\u05EA \u05DB\u05E8\u05D2\u05E2 \u05D5\u05D0\u05D9 \u05D0\u05E4\u05E9\u05E8 \u05DC\u05E1\u05D2\u05D5\u05E8 \u05D1\u05D0\u05DE\u05E6\u05E2. \u05E2\u05D5\u05D3 \u05E8\u05D2\u05E2 \u05D5\u05D6\u05D4 \u05E0\u05D2\u05DE\u05E8." },
            { "tip_label", "\u05D8\u05D9\u05E4" },
            { "cancel", "\u05D1\u05D9\u05D8\u05D5\u05DC" },

            // retried download attempt, {0} of {1}
            { "st_retry", "\u05D4\u05D7\u05D9\u05D1\u05D5\u05E8 \u05E0\u05E7\u05D8\u05E2. \u05DE\u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1 - \u05E0\u05D9\u05E1\u05D9\u05D5\u05DF {0} \u05DE\u05EA\u05D5\u05DA {1}..." },

            // errors - each one says what happened plainly and what to do next
            { "err_offline", "\u05D0\u05D9\u05DF \u05D7\u05D9\u05D1\u05D5\u05E8 \u05DC\u05D0\u05D9\u05E0\u05D8\u05E8\u05E0\u05D8, \u05D0\u05D5 \u05E9\u05DC\u05D0 \u05D4\u05E6\u05DC\u05D7\u05E0\u05D5 \u05DC\u05DE\u05E6\u05D5\u05D0 \u05D0\u05EA \u05D4\u05E9\u05E8\u05EA. \u05D1\u05D3\u05D5\u05E7 \u05D0\u05EA \u05D4\u05D7\u05D9\u05D1\u05D5\u05E8 \u05D5\u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1." },
            { "err_connection", "\u05D4\u05D7\u05D9\u05D1\u05D5\u05E8 \u05DC\u05E9\u05E8\u05EA \u05E0\u05E7\u05D8\u05E2. \u05D6\u05D4 \u05E7\u05D5\u05E8\u05D4 \u05D1\u05D3\u05E8\u05DA \u05DB\u05DC\u05DC \u05DB\u05E9\u05D4\u05E7\u05D5 \u05DC\u05D0 \u05D9\u05E6\u05D9\u05D1 - \u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1, \u05D4\u05D4\u05D5\u05E8\u05D3\u05D4 \u05EA\u05DE\u05E9\u05D9\u05DA \u05DE\u05D4\u05E0\u05E7\u05D5\u05D3\u05D4 \u05E9\u05D1\u05D4 \u05E0\u05E2\u05E6\u05E8\u05D4." },
            { "err_timeout", "\u05D4\u05D7\u05D9\u05D1\u05D5\u05E8 \u05D0\u05D9\u05D8\u05D9 \u05DE\u05D3\u05D9 \u05D0\u05D5 \u05EA\u05E7\u05D5\u05E2. \u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1, \u05D5\u05D0\u05DD \u05D6\u05D4 \u05D7\u05D5\u05D6\u05E8 - \u05D1\u05D3\u05D5\u05E7 \u05D0\u05EA \u05D7\u05D9\u05D1\u05D5\u05E8 \u05D4\u05D0\u05D9\u05E0\u05D8\u05E8\u05E0\u05D8." },
            { "err_tls", "\u05D4\u05D7\u05D9\u05D1\u05D5\u05E8 \u05D4\u05DE\u05D0\u05D5\u05D1\u05D8\u05D7 \u05DC\u05E9\u05E8\u05EA \u05E0\u05D7\u05E1\u05DD. \u05D1\u05D3\u05E8\u05DA \u05DB\u05DC\u05DC \u05D6\u05D4 \u05D0\u05E0\u05D8\u05D9-\u05D5\u05D9\u05E8\u05D5\u05E1 \u05D0\u05D5 \u05E8\u05E9\u05EA \u05D0\u05E8\u05D2\u05D5\u05E0\u05D9\u05EA \u05E9\u05DE\u05E1\u05E0\u05E0\u05D9\u05DD \u05EA\u05E2\u05D1\u05D5\u05E8\u05D4, \u05D0\u05D5 \u05E9\u05E2\u05D5\u05DF \u05DE\u05E2\u05E8\u05DB\u05EA \u05E9\u05D2\u05D5\u05D9." },
            { "err_notfound", "\u05E7\u05D5\u05D1\u05E5 \u05D4\u05E2\u05D3\u05DB\u05D5\u05DF \u05DC\u05D0 \u05E0\u05DE\u05E6\u05D0 \u05D1\u05E9\u05E8\u05EA. \u05D9\u05D9\u05EA\u05DB\u05DF \u05E9\u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D5\u05E1\u05E8\u05D4 - \u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1 \u05DE\u05D0\u05D5\u05D7\u05E8 \u05D9\u05D5\u05EA\u05E8." },
            { "err_server", "\u05D4\u05E9\u05E8\u05EA \u05E9\u05DC\u05E0\u05D5 \u05DC\u05D0 \u05D6\u05DE\u05D9\u05DF \u05DB\u05E8\u05D2\u05E2. \u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1 \u05D1\u05E2\u05D5\u05D3 \u05DB\u05DE\u05D4 \u05D3\u05E7\u05D5\u05EA." },
            { "err_http", "\u05D4\u05E9\u05E8\u05EA \u05D4\u05D7\u05D6\u05D9\u05E8 \u05EA\u05E9\u05D5\u05D1\u05D4 \u05DC\u05D0 \u05E6\u05E4\u05D5\u05D9\u05D4. \u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1 \u05DE\u05D0\u05D5\u05D7\u05E8 \u05D9\u05D5\u05EA\u05E8." },
            { "err_disk_full", "\u05D0\u05D9\u05DF \u05DE\u05E1\u05E4\u05D9\u05E7 \u05DE\u05E7\u05D5\u05DD \u05E4\u05E0\u05D5\u05D9 \u05D1\u05D3\u05D9\u05E1\u05E7 \u05DC\u05D4\u05D5\u05E8\u05D3\u05D4 \u05D5\u05DC\u05D4\u05EA\u05E7\u05E0\u05D4. \u05E4\u05E0\u05D4 \u05DE\u05E7\u05D5\u05DD \u05D5\u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1." },
            { "err_disk", "\u05DC\u05D0 \u05D4\u05E6\u05DC\u05D7\u05E0\u05D5 \u05DC\u05DB\u05EA\u05D5\u05D1 \u05D0\u05EA \u05D4\u05E7\u05D5\u05D1\u05E5 \u05DC\u05D3\u05D9\u05E1\u05E7. \u05D1\u05D3\u05D5\u05E7 \u05D4\u05E8\u05E9\u05D0\u05D5\u05EA \u05D5\u05DE\u05E7\u05D5\u05DD \u05E4\u05E0\u05D5\u05D9." },
            { "err_cancelled", "\u05D4\u05E2\u05D3\u05DB\u05D5\u05DF \u05D1\u05D5\u05D8\u05DC." },
            { "err_still_running", "\u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05E2\u05D3\u05D9\u05D9\u05DF \u05E4\u05EA\u05D5\u05D7\u05D4, \u05D5\u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05DC\u05D0 \u05D9\u05DB\u05D5\u05DC\u05D4 \u05DC\u05D4\u05D7\u05DC\u05D9\u05E3 \u05E7\u05D1\u05E6\u05D9\u05DD \u05E9\u05E0\u05DE\u05E6\u05D0\u05D9\u05DD \u05D1\u05E9\u05D9\u05DE\u05D5\u05E9. \u05E1\u05D2\u05E8\u05D5 \u05D0\u05EA CalreLio \u05DC\u05D2\u05DE\u05E8\u05D9 \u05D5\u05E0\u05E1\u05D5 \u05E9\u05D5\u05D1." },
            // installer disappeared between download and launch - usually AV
            { "err_missing", "\u05E7\u05D5\u05D1\u05E5 \u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05E0\u05E2\u05DC\u05DD \u05DC\u05E4\u05E0\u05D9 \u05E9\u05D4\u05E1\u05E4\u05E7\u05E0\u05D5 \u05DC\u05D4\u05E8\u05D9\u05E5 \u05D0\u05D5\u05EA\u05D5. \u05D1\u05D3\u05E8\u05DA \u05DB\u05DC\u05DC \u05D6\u05D4 \u05D0\u05E0\u05D8\u05D9-\u05D5\u05D9\u05E8\u05D5\u05E1 \u05E9\u05D4\u05E1\u05D9\u05E8 \u05D0\u05D5\u05EA\u05D5 - \u05E0\u05E1\u05D4 \u05E9\u05D5\u05D1, \u05D5\u05D0\u05DD \u05D6\u05D4 \u05D7\u05D5\u05D6\u05E8 \u05D4\u05EA\u05E7\u05DF \u05D9\u05D3\u05E0\u05D9\u05EA \u05DE\u05D4\u05D0\u05EA\u05E8." },
            // the downloaded copy is not intact
            { "err_corrupt", "\u05D4\u05E7\u05D5\u05D1\u05E5 \u05E9\u05D4\u05EA\u05E7\u05D1\u05DC \u05D0\u05D9\u05E0\u05D5 \u05EA\u05E7\u05D9\u05DF - \u05DB\u05E0\u05E8\u05D0\u05D4 \u05DE\u05E9\u05D4\u05D5 \u05D4\u05E9\u05EA\u05D1\u05E9 \u05D1\u05D4\u05D5\u05E8\u05D3\u05D4. \u05D4\u05E7\u05D5\u05D1\u05E5 \u05E0\u05DE\u05D7\u05E7, \u05D0\u05E4\u05E9\u05E8 \u05DC\u05E0\u05E1\u05D5\u05EA \u05E9\u05D5\u05D1 \u05D5\u05D4\u05D4\u05D5\u05E8\u05D3\u05D4 \u05EA\u05EA\u05D7\u05D9\u05DC \u05DE\u05D7\u05D3\u05E9." },
            { "err_exec", "Windows \u05DC\u05D0 \u05D4\u05E6\u05DC\u05D9\u05D7 \u05DC\u05D4\u05E8\u05D9\u05E5 \u05D0\u05EA \u05E7\u05D5\u05D1\u05E5 \u05D4\u05D4\u05EA\u05E7\u05E0\u05D4. \u05DC\u05E8\u05D5\u05D1 \u05EA\u05D5\u05DB\u05E0\u05EA \u05D0\u05E0\u05D8\u05D9-\u05D5\u05D9\u05E8\u05D5\u05E1 \u05D7\u05D5\u05E1\u05DE\u05EA \u05D0\u05D5\u05EA\u05D5 - \u05DB\u05D3\u05D0\u05D9 \u05DC\u05E0\u05E1\u05D5\u05EA \u05E9\u05D5\u05D1, \u05D5\u05D0\u05DD \u05D6\u05D4 \u05D7\u05D5\u05D6\u05E8 \u05DC\u05D4\u05D5\u05E8\u05D9\u05D3 \u05D0\u05EA \u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05DE\u05D4\u05D0\u05EA\u05E8." },
            { "err_unknown", "\u05DE\u05E9\u05D4\u05D5 \u05E0\u05DB\u05E9\u05DC \u05D1\u05EA\u05D4\u05DC\u05D9\u05DA. \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05E7\u05D9\u05D9\u05DE\u05EA \u05E9\u05DC\u05DA \u05DC\u05D0 \u05E0\u05E4\u05D2\u05E2\u05D4." },
            { "err_check", "\u05DC\u05D0 \u05D4\u05E6\u05DC\u05D7\u05E0\u05D5 \u05DC\u05D1\u05D3\u05D5\u05E7 \u05D0\u05DD \u05D9\u05E9 \u05E2\u05D3\u05DB\u05D5\u05DF. \u05D1\u05D3\u05D5\u05E7 \u05D0\u05EA \u05D4\u05D7\u05D9\u05D1\u05D5\u05E8 \u05DC\u05D0\u05D9\u05E0\u05D8\u05E8\u05E0\u05D8." },
            { "err_download", "\u05D4\u05D4\u05D5\u05E8\u05D3\u05D4 \u05E0\u05DB\u05E9\u05DC\u05D4." },
            { "err_install", "\u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05E0\u05DB\u05E9\u05DC\u05D4 (\u05E7\u05D5\u05D3 {0})." },
            // 1223 = ERROR_CANCELLED, returned when the OS UAC prompt is dismissed
            { "err_install_1223", "\u05D1\u05D9\u05D8\u05DC\u05EA \u05D0\u05EA \u05D1\u05E7\u05E9\u05EA \u05D4\u05D4\u05E8\u05E9\u05D0\u05D4 \u05E9\u05DC Windows, \u05D0\u05D6 \u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05DC\u05D0 \u05E8\u05E6\u05D4." },
            { "err_version", "\u05E6\u05D9\u05E4\u05D9\u05E0\u05D5 \u05DC\u05D2\u05E8\u05E1\u05D4 {0} \u05D0\u05D1\u05DC \u05D0\u05D7\u05E8\u05D9 \u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05E2\u05D3\u05D9\u05D9\u05DF \u05E8\u05E6\u05D4 {1}." },

            // manual install
            { "manual_title", "\u05D0\u05E4\u05E9\u05E8 \u05DC\u05D4\u05EA\u05E7\u05D9\u05DF \u05D9\u05D3\u05E0\u05D9\u05EA - \u05D6\u05D4 \u05EA\u05DE\u05D9\u05D3 \u05E2\u05D5\u05D1\u05D3" },
            { "manual_text", "\u05D4\u05D9\u05DB\u05E0\u05E1\u05D5 \u05DC\u05D0\u05EA\u05E8 \u05E9\u05DC\u05E0\u05D5 \u05DE\u05DB\u05DC \u05D3\u05E4\u05D3\u05E4\u05DF, \u05D4\u05D5\u05E8\u05D9\u05D3\u05D5 \u05D0\u05EA \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D7\u05D3\u05E9\u05D4 \u05D5\u05D4\u05E8\u05D9\u05E6\u05D5 \u05D0\u05D5\u05EA\u05D4. \u05D4\u05D4\u05EA\u05E7\u05E0\u05D4 \u05E9\u05D5\u05DE\u05E8\u05EA \u05E2\u05DC \u05D4\u05D4\u05D2\u05D3\u05E8\u05D5\u05EA \u05D5\u05D4\u05E0\u05EA\u05D5\u05E0\u05D9\u05DD \u05E9\u05DC\u05DB\u05DD, \u05D5\u05D0\u05D9\u05DF \u05E6\u05D5\u05E8\u05DA \u05DC\u05D4\u05E1\u05D9\u05E8 \u05E7\u05D5\u05D3\u05DD \u05D0\u05EA \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05E7\u05D9\u05D9\u05DE\u05EA." },
            { "manual_open", "\u05E4\u05EA\u05D7 \u05D0\u05EA \u05D4\u05D0\u05EA\u05E8" },
            { "manual_copy", "\u05D4\u05E2\u05EA\u05E7 \u05DB\u05EA\u05D5\u05D1\u05EA" },
            { "manual_copied", "\u05D4\u05DB\u05EA\u05D5\u05D1\u05EA \u05D4\u05D5\u05E2\u05EA\u05E7\u05D4" },

            { "failed_hint", "\u05D0\u05E4\u05E9\u05E8 \u05DC\u05E0\u05E1\u05D5\u05EA \u05E9\u05D5\u05D1, \u05D0\u05D5 \u05DC\u05D4\u05D5\u05E8\u05D9\u05D3 \u05D0\u05EA \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05D7\u05D3\u05E9\u05D4 \u05D9\u05D3\u05E0\u05D9\u05EA \u05DE\u05D4\u05D0\u05EA\u05E8. \u05D4\u05D2\u05E8\u05E1\u05D4 \u05D4\u05E7\u05D9\u05D9\u05DE\u05EA \u05DE\u05DE\u05E9\u05D9\u05DB\u05D4 \u05DC\u05E2\u05D1\u05D5\u05D3 \u05DB\u05E8\u05D2\u05D9\u05DC." },

            // demo run
            { "demo_band", "\u05D4\u05D3\u05D2\u05DE\u05D4 \u05D1\u05DC\u05D1\u05D3 - \u05DC\u05D0 \u05DE\u05D5\u05E8\u05D9\u05D3 \u05D5\u05DC\u05D0 \u05DE\u05EA\u05E7\u05D9\u05DF \u05DB\u05DC\u05D5\u05DD" },
            { "demo_notes", "\u2022 \u05D6\u05D5 \u05D4\u05D3\u05D2\u05DE\u05D4 \u05E9\u05DC \u05D0\u05E9\u05E3 \u05D4\u05E2\u05D3\u05DB\u05D5\u05DF, \u05DB\u05D3\u05D9 \u05E9\u05D0\u05E4\u05E9\u05E8 \u05D9\u05D4\u05D9\u05D4 \u05DC\u05E8\u05D0\u05D5\u05EA \u05D0\u05D5\u05EA\u05D5 \u05D1\u05DC\u05D9 \u05DC\u05D7\u05DB\u05D5\u05EA \u05DC\u05D2\u05E8\u05E1\u05D4 \u05D7\u05D3\u05E9\u05D4.\n\u2022 \u05DB\u05DC \u05D4\u05E9\u05DC\u05D1\u05D9\u05DD \u05DE\u05D5\u05E6\u05D2\u05D9\u05DD \u05DC\u05E4\u05D9 \u05D4\u05E1\u05D3\u05E8 \u05D4\u05D0\u05DE\u05D9\u05EA\u05D9, \u05D0\u05D1\u05DC \u05E9\u05D5\u05DD \u05E7\u05D5\u05D1\u05E5 \u05DC\u05D0 \u05D9\u05D5\u05E8\u05D3 \u05D5\u05E9\u05D5\u05DD \u05D3\u05D1\u05E8 \u05DC\u05D0 \u05DE\u05D5\u05EA\u05E7\u05DF.\n\u2022 \u05D4\u05D0\u05E4\u05DC\u05D9\u05E7\u05E6\u05D9\u05D4 \u05DC\u05D0 \u05EA\u05D9\u05E1\u05D2\u05E8 \u05D5\u05DC\u05D0 \u05EA\u05D5\u05D7\u05DC\u05E3." }
        });

        /// <summary>
        /// English table, created with Rtl false. It lists the same keys as the Hebrew table, in
        /// the same order, so switching language through For never leaves a key to fall back to its
        /// own name. The placeholders also line up between the two tables: sub_done, up_to_date_msg
        /// and err_install take one value each, and st_retry and err_version take two each. The
        /// err_install_1223 entry takes none.
        /// </summary>
        public static readonly Strings English = new Strings(false, new Dictionary<string, string>
        {
            { "window", "Update - CalreLio" },
            { "title", "Software update" },
            { "sub", "A new version is available. This is automatic and takes about a minute." },
            { "title_working", "Updating..." },
            { "sub_working", "You can leave this window open and come back to it." },
            { "title_done", "Update complete" },
            { "sub_done", "The app is now on version {0}." },
            { "title_failed", "Update did not finish" },
            { "sub_failed", "Something stopped partway. Your existing version is untouched." },

            { "checking", "Checking for a new version..." },
            { "up_to_date", "Already up to date" },
            { "up_to_date_msg", "You are on the latest version ({0}). Nothing to update." },

            { "whats_new", "What's new" },
            { "how", "What happens now" },
            { "how_1", "The new version is downloaded." },
            { "how_2", "We check it arrived intact." },
            { "how_3", "It installs - the app closes for a moment." },
            { "how_4", "The app reopens, up to date and ready." },
            { "size", "Download size:" },

            { "accept", "I have read and accept the terms of use, privacy policy and accessibility statement" },
            { "doc_terms", "Terms of use" },
            { "doc_privacy", "Privacy policy" },
            { "doc_accessibility", "Accessibility statement" },
            { "doc_loading", "Loading the document..." },
            { "doc_error", "The document could not be loaded. You can read it on the website." },
            { "got_it", "Got it" },

            { "start", "Start update" },
            { "later", "Later" },
            { "close", "Close" },
            { "retry", "Try again" },
            { "start_app", "Launch the app" },

            { "step_download", "Download" },
            { "step_verify", "Verify" },
            { "step_install", "Install" },
            { "step_done", "Done" },

            { "st_download", "Downloading the new version..." },
            { "st_verify", "Checking everything arrived intact..." },
            { "st_wait_exit", "Waiting for the app to close..." },
            { "st_install", "Installing the new version. This is the long part - please don't switch the machine off." },
            { "st_close_app", "Close CalreLio to continue - the install is waiting for it." },
            { "st_check", "Almost done..." },
            { "st_done", "Ready." },

            { "st_slow", "This is taking longer than usual. It is still running - please don't turn the computer off." },
            { "dont_close", "You can leave this running. The app will open by itself when it's done." },
            { "cant_close", "The installation is running and can't be stopped halfway. It's nearly done." },
            { "tip_label", "Tip" },
            { "cancel", "Cancel" },

            { "st_retry", "The connection dropped. Trying again - attempt {0} of {1}..." },

            { "err_offline", "There is no internet connection, or the server could not be found. Check your connection and try again." },
            { "err_connection", "The connection to the server dropped. This usually means an unstable line - try again and the download will resume where it stopped." },
            { "err_timeout", "The connection is too slow or has stalled. Try again, and if it keeps happening check your internet connection." },
            { "err_tls", "The secure connection to the server was blocked. Usually antivirus or a corporate network filtering traffic, or a system clock that is wrong." },
            { "err_notfound", "The update file was not found on the server. The version may have been withdrawn - try again later." },
            { "err_server", "Our server is not responding right now. Try again in a few minutes." },
            { "err_http", "The server returned an unexpected response. Try again later." },
            { "err_disk_full", "There is not enough free disk space to download and install. Free some space and try again." },
            { "err_disk", "The file could not be written to disk. Check permissions and free space." },
            { "err_cancelled", "The update was cancelled." },
            { "err_still_running", "The app is still open, and the installer cannot replace files that are in use. Close CalreLio completely and try again." },
            { "err_missing", "The installer file disappeared before it could be run. Usually antivirus removing it - try again, and if it keeps happening install manually from the website." },
            { "err_corrupt", "The file that arrived is not intact - something went wrong during the download. It has been deleted, so trying again starts a fresh download." },
            { "err_exec", "Windows could not run the installer. Antivirus blocking it is the usual cause - try again, and if it keeps happening download the app from the website." },
            { "err_unknown", "Something in the process failed. Your existing version is untouched." },
            { "err_check", "We couldn't check for an update. Check your internet connection." },
            { "err_download", "The download failed." },
            { "err_install", "The install failed (code {0})." },
            { "err_install_1223", "You dismissed the Windows permission prompt, so the install never ran." },
            { "err_version", "Expected version {0}, but {1} is still running after the install." },

            { "manual_title", "You can install it by hand - that always works" },
            { "manual_text", "Open our site in any browser, download the new version and run it. The installer keeps your settings and data, and there is no need to remove the current version first." },
            { "manual_open", "Open the website" },
            { "manual_copy", "Copy address" },
            { "manual_copied", "Address copied" },

            { "failed_hint", "You can try again, or download the new version manually from the website. Your existing version keeps working as normal." },

            { "demo_band", "Demo only - nothing is downloaded or installed" },
            { "demo_notes", "• A rehearsal of the update wizard, so it can be seen without waiting for a new version to be published.\n• Every stage runs in its real order, but no file is downloaded and nothing is installed.\n• The app will not be closed or replaced." }
        });

        // Tips as { title, body } pairs, in the same order for both languages.
        public static readonly string[][] TipsHe = new string[][]
        {
            new string[] { "\u05de\u05e1\u05da \u05d4\u05d7\u05d5\u05dd \u05de\u05d2\u05dc\u05d4 \u05dc\u05de\u05d4 \u05d4\u05de\u05d7\u05e9\u05d1 \u05de\u05d0\u05d8", "\u05de\u05e2\u05d1\u05d3 \u05e9\u05de\u05ea\u05d7\u05de\u05dd \u05de\u05d0\u05d8 \u05d0\u05ea \u05e2\u05e6\u05de\u05d5 \u05db\u05d3\u05d9 \u05dc\u05d4\u05d2\u05df \u05e2\u05dc \u05e2\u05e6\u05de\u05d5 - \u05d5\u05d6\u05d4 \u05de\u05e8\u05d2\u05d9\u05e9 \u05d1\u05d3\u05d9\u05d5\u05e7 \u05db\u05de\u05d5 \u05de\u05d7\u05e9\u05d1 \u05d0\u05d9\u05d8\u05d9. \u05de\u05d7\u05e9\u05d1 \u2190 \u05d7\u05d5\u05dd \u05de\u05e4\u05e8\u05d9\u05d3 \u05d1\u05d9\u05df \u05d7\u05d5\u05dd \u05de\u05e2\u05d5\u05de\u05e1 \u05dc\u05ea\u05e7\u05dc\u05ea \u05e7\u05d9\u05e8\u05d5\u05e8 \u05d0\u05de\u05d9\u05ea\u05d9\u05ea." },
            new string[] { "\u05d0\u05d1\u05e7 \u05d4\u05d5\u05d0 \u05d4\u05d2\u05d5\u05e8\u05dd \u05de\u05e1\u05e4\u05e8 \u05d0\u05d7\u05d3 \u05dc\u05d4\u05ea\u05d7\u05de\u05de\u05d5\u05ea".Replace("\u05de\u05de", "\u05de\u05e7"), "\u05e9\u05db\u05d1\u05ea \u05d0\u05d1\u05e7 \u05e2\u05dc \u05d4\u05de\u05d0\u05d5\u05d5\u05e8\u05d3 \u05de\u05d5\u05e8\u05d9\u05d3\u05d4 \u05d0\u05ea \u05d9\u05e2\u05d9\u05dc\u05d5\u05ea \u05d4\u05e7\u05d9\u05e8\u05d5\u05e8 \u05d3\u05e8\u05de\u05d8\u05d9\u05ea. \u05e0\u05d9\u05e7\u05d5\u05d9 \u05e4\u05e2\u05dd \u05d1\u05e9\u05e0\u05d4 \u05e9\u05d5\u05d5\u05d4 \u05d9\u05d5\u05ea\u05e8 \u05de\u05db\u05dc \u05ea\u05d5\u05db\u05e0\u05ea \u05d0\u05d5\u05e4\u05d8\u05d9\u05de\u05d9\u05d6\u05e6\u05d9\u05d4."},
            new string[] { "\u05dc\u05d0 \u05db\u05dc \u05ea\u05d5\u05db\u05e0\u05d4 \u05e9\u05e0\u05e4\u05ea\u05d7\u05ea \u05e2\u05dd Windows \u05d1\u05d0\u05de\u05ea \u05e6\u05e8\u05d9\u05db\u05d4", "\u05de\u05d7\u05e9\u05d1 \u2190 \u05ea\u05d5\u05db\u05e0\u05d5\u05ea \u05de\u05e8\u05d0\u05d4 \u05de\u05d4 \u05e0\u05d8\u05e2\u05df \u05d1\u05d4\u05e4\u05e2\u05dc\u05d4. \u05db\u05dc \u05e4\u05e8\u05d9\u05d8 \u05de\u05d9\u05d5\u05ea\u05e8 \u05e9\u05dd \u05d4\u05d5\u05d0 \u05d6\u05de\u05df \u05d4\u05de\u05ea\u05e0\u05d4 \u05d1\u05db\u05dc \u05d4\u05e4\u05e2\u05dc\u05d4."},
            new string[] { "\u05d3\u05d9\u05e1\u05e7 \u05de\u05dc\u05d0 \u05d4\u05d5\u05d0 \u05d3\u05d9\u05e1\u05e7 \u05d0\u05d9\u05d8\u05d9", "\u05db\u05e9\u05e0\u05e9\u05d0\u05e8 \u05e4\u05d7\u05d5\u05ea \u05de-10% \u05de\u05e7\u05d5\u05dd \u05e4\u05e0\u05d5\u05d9, Windows \u05de\u05ea\u05e7\u05e9\u05d4 \u05dc\u05e0\u05d4\u05dc \u05e7\u05d1\u05e6\u05d9\u05dd \u05d6\u05de\u05e0\u05d9\u05d9\u05dd. \u05de\u05d7\u05e9\u05d1 \u2190 \u05d0\u05d7\u05e1\u05d5\u05df \u05de\u05e8\u05d0\u05d4 \u05de\u05d4 \u05ea\u05d5\u05e4\u05e1 \u05d0\u05ea \u05d4\u05de\u05e7\u05d5\u05dd."},
            new string[] { "\u05e2\u05d3\u05db\u05d5\u05e0\u05d9\u05dd \u05d4\u05dd \u05e2\u05e0\u05d9\u05d9\u05df \u05e9\u05dc \u05d0\u05d1\u05d8\u05d7\u05d4, \u05dc\u05d0 \u05e8\u05e7 \u05ea\u05db\u05d5\u05e0\u05d5\u05ea", "\u05e8\u05d5\u05d1 \u05d4\u05e4\u05e8\u05d9\u05e6\u05d5\u05ea \u05dc\u05de\u05d7\u05e9\u05d1\u05d9\u05dd \u05d1\u05d9\u05ea\u05d9\u05d9\u05dd \u05de\u05e0\u05e6\u05dc\u05d5\u05ea \u05e4\u05e8\u05e6\u05d5\u05ea \u05e9\u05db\u05d1\u05e8 \u05ea\u05d5\u05e7\u05e0\u05d5. \u05e2\u05d3\u05db\u05d5\u05df \u05e9\u05dc\u05d0 \u05d4\u05d5\u05ea\u05e7\u05df \u05d4\u05d5\u05d0 \u05d4\u05d3\u05e8\u05da \u05d4\u05e7\u05dc\u05d4 \u05d1\u05d9\u05d5\u05ea\u05e8 \u05e4\u05e0\u05d9\u05de\u05d4."},
            new string[] { "\u05db\u05d1\u05dc \u05e8\u05e9\u05ea \u05de\u05e0\u05e6\u05d7 Wi-Fi \u05db\u05de\u05e2\u05d8 \u05ea\u05de\u05d9\u05d3", "\u05d0\u05dd \u05d4\u05de\u05d7\u05e9\u05d1 \u05d9\u05d5\u05e9\u05d1 \u05dc\u05d9\u05d3 \u05d4\u05e0\u05ea\u05d1, \u05db\u05d1\u05dc \u05d9\u05d7\u05e1\u05d5\u05da \u05e7\u05e4\u05d9\u05e6\u05d5\u05ea \u05d5\u05e0\u05d9\u05ea\u05d5\u05e7\u05d9\u05dd. \u05de\u05e1\u05da \u05d4\u05e8\u05e9\u05ea \u05de\u05e8\u05d0\u05d4 \u05d0\u05ea \u05d0\u05d9\u05db\u05d5\u05ea \u05d4\u05d7\u05d9\u05d1\u05d5\u05e8 \u05d1\u05e4\u05d5\u05e2\u05dc."},
            new string[] { "\u05d2\u05d9\u05d1\u05d5\u05d9 \u05d4\u05d5\u05d0 \u05dc\u05d0 \u05d4\u05e2\u05EA\u05E7\u05D4 \u05DC\u05D0\u05D5\u05EA\u05D5 \u05DE\u05D7\u05E9\u05D1", "\u05e7\u05d5\u05d1\u05e5 \u05e9\u05d9\u05d5\u05e9\u05d1 \u05e2\u05dc \u05d0\u05d5\u05ea\u05d5 \u05d3\u05d9\u05e1\u05e7 \u05db\u05de\u05d5 \u05d4\u05de\u05e7\u05d5\u05e8 \u05d0\u05d9\u05e0\u05d5 \u05d2\u05d9\u05d1\u05D5\u05d9. \u05d3\u05d9\u05e1\u05e7 \u05d7\u05d9\u05e6\u05d5\u05e0\u05d9 \u05d0\u05d5 \u05e2\u05e0\u05df - \u05de\u05e9\u05d4\u05d5 \u05e9\u05e0\u05e9\u05d0\u05e8 \u05e9\u05dc\u05dd \u05d0\u05dd \u05d4\u05de\u05d7\u05e9\u05d1 \u05dc\u05d0."},
            new string[] { "\u05d4\u05E4\u05e2\u05DC\u05D4 \u05DE\u05D7\u05D3\u05e9 \u05e4\u05d5\u05ea\u05e8\u05ea \u05d9\u05d5\u05ea\u05e8 \u05de\u05de\u05d4 \u05e9\u05e0\u05d3\u05de\u05d4", "\u05d6\u05d9\u05db\u05e8\u05d5\u05df \u05e9\u05dc\u05d0 \u05e9\u05d5\u05d7\u05e8\u05e8, \u05e7\u05d1\u05e6\u05d9\u05dd \u05e0\u05e2\u05d5\u05dc\u05d9\u05dd \u05d5\u05d3\u05e8\u05d9\u05d9\u05d1\u05e8\u05d9\u05dd \u05ea\u05e7\u05d5\u05e2\u05d9\u05dd \u05de\u05e9\u05EA\u05d7\u05e8\u05e8\u05d9\u05dd \u05d1\u05d4\u05E4\u05e2\u05dc\u05D4 \u05de\u05D7\u05D3\u05e9. \u05E4\u05E2\u05dd \u05d1\u05e9\u05d1\u05d5\u05E2 \u05d6\u05d4 \u05de\u05e1\u05e4\u05D9\u05E7."},
            new string[] { "\u05DE\u05E1\u05DA \u05DC\u05D0 \u05DE\u05E0\u05E7\u05D9\u05DD \u05D1\u05E0\u05D5\u05D6\u05DC \u05DC\u05E0\u05D9\u05E7\u05D5\u05D9 \u05D7\u05DC\u05D5\u05E0\u05D5\u05EA", "\u05D0\u05DE\u05D5\u05E0\u05D9\u05D4 \u05D5\u05D0\u05DC\u05DB\u05D5\u05D4\u05D5\u05DC \u05E4\u05D5\u05D2\u05E2\u05D9\u05DD \u05D1\u05E6\u05D9\u05E4\u05D5\u05D9 \u05D4\u05D0\u05E0\u05D8\u05D9-\u05D1\u05D5\u05D4\u05E7, \u05D5\u05D4\u05E0\u05D6\u05E7 \u05D1\u05DC\u05EA\u05D9 \u05D4\u05E4\u05D9\u05DA. \u05DE\u05D8\u05DC\u05D9\u05EA \u05DE\u05D9\u05E7\u05E8\u05D5\u05E4\u05D9\u05D9\u05D1\u05E8 \u05D9\u05D1\u05E9\u05D4 \u05DE\u05E1\u05E4\u05D9\u05E7\u05D4; \u05D0\u05DD \u05E6\u05E8\u05D9\u05DA \u05D9\u05D5\u05EA\u05E8 - \u05DE\u05E2\u05D8 \u05DE\u05D9\u05DD \u05DE\u05D5\u05EA\u05D6\u05D9\u05DD \u05E2\u05DC \u05D4\u05DE\u05D8\u05DC\u05D9\u05EA, \u05D0\u05E3 \u05E4\u05E2\u05DD \u05DC\u05D0 \u05E2\u05DC \u05D4\u05DE\u05E1\u05DA."},
            new string[] { "\u05DE\u05E1\u05DA \u05E9\u05DC 144Hz \u05DC\u05D0 \u05D1\u05D4\u05DB\u05E8\u05D7 \u05E2\u05D5\u05D1\u05D3 \u05D1-144Hz", "Windows \u05E0\u05D5\u05D8\u05D4 \u05DC\u05D4\u05D9\u05E9\u05D0\u05E8 \u05E2\u05DC 60Hz \u05D2\u05DD \u05DB\u05E9\u05D4\u05E4\u05D0\u05E0\u05DC \u05D9\u05D5\u05D3\u05E2 \u05DC\u05EA\u05EA \u05D9\u05D5\u05EA\u05E8, \u05D5\u05D4\u05D4\u05D1\u05D3\u05DC \u05DE\u05D5\u05E8\u05D2\u05E9 \u05D1\u05DB\u05dC \u05EA\u05D6\u05D5\u05D6\u05EA \u05E2\u05DB\u05D1\u05E8. \u05DE\u05E1\u05DA \u05D4\u05EA\u05E6\u05D5\u05D2\u05d4 \u05DE\u05E8\u05D0\u05d4 \u05D0\u05EA \u05D4\u05E7\u05e6\u05D1 \u05E9\u05E8\u05E5 \u05D1\u05E4\u05D5\u05E2\u05DC \u05DE\u05D5\u05DC \u05DE\u05d4 \u05E9\u05d4\u05DE\u05E1\u05da \u05EA\u05D5\u05DE\u05da \u05D1\u05D5."},
            new string[] { "\u05DB\u05DC \u05E8\u05D6\u05D5\u05DC\u05D5\u05E6\u05D9\u05d4 \u05e9\u05d0\u05d9\u05E0\u05d4 \u05d4\u05de\u05E7\u05d5\u05e8\u05d9\u05EA \u05DE\u05D8\u05E9\u05D8\u05E9\u05EA \u05D8\u05E7\u05e1\u05D8", "\u05DC\u05DB\u05DC \u05E4\u05D0\u05E0\u05DC \u05D9\u05E9 \u05E8\u05D6\u05D5\u05DC\u05D5\u05E6\u05D9\u05D4 \u05D0\u05D7\u05EA \u05E9\u05D1\u05D4 \u05E4\u05D9\u05E7\u05E1\u05DC \u05D1\u05EA\u05DE\u05D5\u05E0\u05D4 \u05E9\u05D5\u05D5\u05D4 \u05E4\u05D9\u05E7\u05E1\u05DC \u05D1\u05D6\u05DB\u05D5\u05DB\u05D9\u05EA. \u05DB\u05DC \u05D0\u05D7\u05E8\u05EA \u05E0\u05DE\u05EA\u05D7\u05EA, \u05D5\u05D4\u05D8\u05E7\u05E1\u05D8 \u05DE\u05E9\u05DC\u05DD \u05E2\u05DC \u05D6\u05D4 \u05E8\u05D0\u05E9\u05D5\u05DF. \u05DE\u05E1\u05DA \u05D4\u05EA\u05E6\u05D5\u05D2\u05D4 \u05DE\u05E6\u05D9\u05D9\u05DF \u05DE\u05D4\u05D9 \u05D4\u05DE\u05E7\u05D5\u05E8\u05D9\u05EA."},
            new string[] { "\u05DE\u05D7\u05E9\u05D1 \u05E0\u05D9\u05D9\u05D3 \u05E2\u05DC \u05E9\u05DE\u05D9\u05DB\u05D4 \u05D7\u05D5\u05E0\u05E7 \u05D0\u05EA \u05E2\u05E6\u05DE\u05D5", "\u05E8\u05D5\u05D1 \u05D4\u05E0\u05D9\u05D9\u05D3\u05D9\u05DD \u05E9\u05D5\u05D0\u05D1\u05D9\u05DD \u05D0\u05D5\u05D5\u05D9\u05E8 \u05DE\u05D4\u05EA\u05D7\u05EA\u05D9\u05EA. \u05DE\u05E9\u05D8\u05D7 \u05E8\u05DA \u05D0\u05D5\u05D8\u05DD \u05D0\u05EA \u05D4\u05E4\u05EA\u05D7\u05D9\u05DD \u05D5\u05D4\u05DE\u05D7\u05E9\u05D1 \u05DE\u05D5\u05E8\u05D9\u05D3 \u05D1\u05D9\u05E6\u05D5\u05E2\u05D9\u05DD \u05EA\u05D5\u05DA \u05D3\u05E7\u05D5\u05EA. \u05DE\u05E9\u05D8\u05D7 \u05E7\u05E9\u05D9\u05D7 \u05E4\u05D5\u05EA\u05E8 \u05D0\u05EA \u05D6\u05D4 \u05D1\u05D7\u05D9\u05E0\u05DD."},
            new string[] { "\u05E2\u05DC \u05DE\u05E1\u05DA LCD \u05DC\u05D0 \u05DC\u05D5\u05D7\u05E6\u05D9\u05DD", "\u05DC\u05D7\u05D9\u05E6\u05D4 \u05E2\u05DC \u05D4\u05E4\u05D0\u05E0\u05DC \u05D9\u05DB\u05D5\u05DC\u05D4 \u05DC\u05D4\u05E9\u05D0\u05D9\u05E8 \u05DB\u05EA\u05DD \u05E7\u05D1\u05D5\u05E2. \u05DC\u05DB\u05DC\u05D5\u05DA \u05E9\u05E0\u05D3\u05D1\u05E7 \u05DE\u05E0\u05D2\u05D1\u05D9\u05DD \u05D1\u05E2\u05D3\u05D9\u05E0\u05D5\u05EA, \u05DC\u05D0 \u05DE\u05D2\u05E8\u05D3\u05D9\u05DD."},
            new string[] { "\u05DE\u05D0\u05D5\u05D5\u05E8\u05E8 \u05E9\u05D4\u05EA\u05D7\u05D9\u05DC \u05DC\u05D4\u05E9\u05DE\u05D9\u05E2 \u05E8\u05E2\u05E9 \u05D7\u05D3\u05E9 \u05DE\u05D1\u05E7\u05E9 \u05EA\u05E9\u05D5\u05DE\u05EA \u05DC\u05D1", "\u05D7\u05E8\u05D9\u05E7\u05D4 \u05D0\u05D5 \u05E6\u05E4\u05E6\u05D5\u05E3 \u05D4\u05DD \u05DC\u05E8\u05D5\u05D1 \u05DE\u05D9\u05E1\u05D1 \u05E9\u05E0\u05E9\u05D7\u05E7, \u05D5\u05D6\u05D5 \u05D4\u05D4\u05EA\u05E8\u05D0\u05D4 \u05E9\u05DE\u05D2\u05D9\u05E2\u05D4 \u05DC\u05E4\u05E0\u05D9 \u05E9\u05D4\u05E7\u05D9\u05E8\u05D5\u05E8 \u05D1\u05D0\u05DE\u05EA \u05E0\u05DB\u05E9\u05DC. \u05DE\u05D7\u05E9\u05D1 \u2190 \u05D7\u05D5\u05DD \u05DE\u05E8\u05D0\u05D4 \u05D0\u05EA \u05E7\u05E6\u05D1 \u05D4\u05E1\u05D9\u05D1\u05D5\u05D1 \u05E9\u05DC \u05DB\u05DC \u05DE\u05D0\u05D5\u05D5\u05E8\u05E8."},
            new string[] { "SSD \u05DC\u05D0 \u05E6\u05E8\u05D9\u05DA \u05D0\u05D9\u05D7\u05D5\u05D9 \u05E7\u05D1\u05E6\u05D9\u05DD", "\u05D0\u05D9\u05D7\u05D5\u05D9 \u05E0\u05D1\u05E0\u05D4 \u05DC\u05D3\u05D9\u05E1\u05E7\u05D9\u05DD \u05DE\u05DB\u05E0\u05D9\u05D9\u05DD \u05E2\u05DD \u05E8\u05D0\u05E9 \u05E7\u05D5\u05E8\u05D0 \u05E9\u05E0\u05E2. \u05D1-SSD \u05D0\u05D9\u05DF \u05D7\u05DC\u05E7\u05D9\u05DD \u05E0\u05E2\u05D9\u05DD, \u05D0\u05D6 \u05D4\u05E4\u05E2\u05D5\u05DC\u05D4 \u05DC\u05D0 \u05DE\u05D6\u05E8\u05D6\u05EA \u05D3\u05D1\u05E8 \u05D5\u05E8\u05E7 \u05DE\u05D1\u05D6\u05D1\u05D6\u05EA \u05DE\u05D7\u05D6\u05D5\u05E8\u05D9 \u05DB\u05EA\u05D9\u05D1\u05D4. Windows \u05DE\u05D1\u05D7\u05D9\u05DF \u05D1\u05D9\u05DF \u05D4\u05E9\u05E0\u05D9\u05D9\u05DD \u05DC\u05D1\u05D3."},
            new string[] { "\u05EA\u05DE\u05D5\u05E0\u05d4 \u05e7\u05d1\u05D5\u05e2\u05d4 \u05E9\u05E0\u05E9\u05d0\u05e8\u05EA \u05e9\u05e2\u05D5\u05EA \u05e6\u05D5\u05e8\u05D1\u05EA \u05DE\u05E1\u05db\u05D9 OLED", "\u05e9\u05D5\u05e8\u05EA \u05de\u05E9\u05D9\u05de\u05D5\u05EA \u05d0\u05d5 \u05DC\u05D5\u05D2\u05D5 \u05e9\u05dc\u05d0 \u05d6\u05d6\u05D9\u05dd \u05e2\u05dc\u05d5\u05dc\u05D9\u05DD \u05DC\u05D4\u05d9\u05e6\u05e8\u05d1 \u05d1\u05e4\u05D0\u05E0\u05DC OLED. \u05E9\u05D5\u05de\u05e8 \u05de\u05E1\u05da, \u05d0\u05d5 \u05db\u05d9\u05d1\u05d5\u05d9 \u05de\u05e1\u05da \u05D0\u05D5\u05D8\u05D5\u05DE\u05d8\u05d9 \u05d0\u05d7\u05e8\u05d9 \u05db\u05de\u05d4 \u05d3\u05e7\u05d5\u05EA, \u05de\u05E1\u05e4\u05D9\u05e7\u05d9\u05DD \u05DB\u05D3\u05D9 \u05dc\u05de\u05e0\u05d5\u05e2 \u05D0\u05EA \u05D6\u05d4."},
        };

        /// <summary>
        /// English tips: 16 title-and-body pairs, the same count as TipsHe, so any index from 0 to
        /// 15 works in either array. In each pair, element 0 is the title and element 1 the body;
        /// for example, TipsEn[3][0] is "A full disk is a slow disk". An index of 16 or more throws
        /// IndexOutOfRangeException, so a caller that cycles through the tips has to wrap by the
        /// array's Length. The readonly modifier fixes only which array the field points to, not
        /// what the array holds.
        /// </summary>
        public static readonly string[][] TipsEn = new string[][]
        {
            new string[] { "The Heat screen explains why a PC slows down", "A hot processor lowers its own speed to protect itself - which feels exactly like a slow computer. Computer → Heat separates load-related heat from a real cooling fault." },
            new string[] { "Dust is the number one cause of overheating", "A layer of dust on a fan cuts cooling efficiency dramatically. Cleaning it once a year is worth more than any optimisation tool." },
            new string[] { "Not everything that starts with Windows needs to", "Computer → Software shows what loads at startup. Every unnecessary entry there is time you wait at every boot." },
            new string[] { "A full disk is a slow disk", "Below about 10% free space, Windows struggles to manage temporary files. Computer → Storage shows what is taking the room." },
            new string[] { "Updates are about security, not just features", "Most break-ins to home machines exploit holes that were already fixed. An update you skipped is the easiest way in." },
            new string[] { "A network cable beats Wi-Fi almost every time", "If the machine sits near the router, a cable removes stutters and dropouts. The Network screen shows your real connection quality." },
            new string[] { "A backup is not a copy on the same machine", "A file on the same disk as the original is not a backup. An external drive or the cloud - something that survives if the computer does not." },
            new string[] { "Restarting fixes more than you would think", "Leaked memory, locked files and stuck drivers all clear on a restart. Once a week is enough." },
            new string[] { "Never clean a screen with window cleaner", "Ammonia and alcohol attack the anti-glare coating, and that damage does not come back. A dry microfibre cloth is usually enough; if it needs more, a little water on the cloth and never on the screen." },
            new string[] { "A 144Hz monitor does not necessarily run at 144Hz", "Windows tends to stay at 60Hz even when the panel can do more, and the difference shows in every mouse movement. The Display screen shows the rate actually running against what the monitor supports." },
            new string[] { "Anything but the native resolution blurs text", "Every panel has one resolution where a pixel in the image is a pixel on the glass. Every other one is stretched, and text pays for it first. The Display screen names the native one." },
            new string[] { "A laptop on a blanket suffocates itself", "Most laptops draw air in through the bottom. A soft surface seals the vents and the machine throttles within minutes. A hard surface fixes it for free." },
            new string[] { "Never press on an LCD panel", "Pressing the panel can leave a permanent mark. Dirt that has stuck gets wiped gently, never scraped." },
            new string[] { "A fan with a new noise wants attention", "Grinding or whining is usually a worn bearing, and that is the warning that arrives before the cooling actually fails. Computer → Heat shows the speed of every fan." },
            new string[] { "An SSD does not need defragmenting", "Defragmenting was built for mechanical disks with a moving head. An SSD has no moving parts, so it speeds up nothing and spends write cycles for it. Windows tells the two apart on its own." },
            new string[] { "A still image left for hours burns OLED screens", "A taskbar or a logo that never moves can etch itself into an OLED panel. A screensaver, or the screen switching off after a few minutes, is enough to prevent it." },
        };
    }
}
