/*
 * Holds three address strings in serialized private fields and exposes each through a read-only
 * property, so code outside the class can read them but never set them.
 */
using System;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// Social settings: the addresses the social bar's buttons open.
    /// </summary>
    [Serializable]
    public class SelnoDexSocialSettings
    {
        /// <summary>
        /// Serialized values saved with the object replace these initializers when it is loaded.
        /// </summary>
        [SerializeField]
        private string _twitterProfileAddress = "https://twitter.example/support";

        [SerializeField]
        private string _facebookProfileAddress = "https://facebook.example/support";

        [SerializeField]
        private string _websiteAddress = "https://www.helpdesk.example";

        public string TwitterProfileAddress
        {
            get { return _twitterProfileAddress; }
        }

        public string FacebookProfileAddress
        {
            get { return _facebookProfileAddress; }
        }

        public string WebsiteAddress
        {
            get { return _websiteAddress; }
        }
    }
}
