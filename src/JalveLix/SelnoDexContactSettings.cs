/*
 * Serializable block of contact texts and the support address, edited in the inspector as part of
 * the settings asset and read through getter-only properties. The footer takes its title and body
 * from here. Validate checks that the address is well formed and that every text field is filled.
 */
using System;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// Contact settings asset.
    /// This script holds values which should be different for each projects.
    /// </summary>
    [Serializable]
    public class SelnoDexContactSettings
    {
        // Global button text.
        [SerializeField]
        private string _contactElementButtonText = "Send email";

        [SerializeField]
        private string _contactElementTitleText = "Contact us";

        [SerializeField, TextArea]
        private string _contactElementBodyText = "If you could not find a solution using our Help Center, feel free to contact us using the options below.";

        // Customer service e-mail to send support requests.
        [SerializeField]
        private string _customerServiceEmail = "support@helpdesk.example";

        [SerializeField]
        private string _subjectText = "Support request";

        /// <summary>
        /// TextArea gives a multi-line box in the inspector, and the \n puts a line break in the
        /// default body.
        /// </summary>
        [SerializeField, TextArea]
        private string _bodyText = "Please, describe your request below:\n(type here):";

        public string ContactElementButtonText
        {
            get { return _contactElementButtonText; }
        }

        public string ContactElementTitleText
        {
            get { return _contactElementTitleText; }
        }

        public string ContactElementBodyText
        {
            get { return _contactElementBodyText; }
        }

        public string CustomerServiceEmail
        {
            get { return _customerServiceEmail; }
        }

        public string SubjectText
        {
            get { return _subjectText; }
        }

        public string BodyText
        {
            get { return _bodyText; }
        }

        /// <summary>
        /// Not stored in the asset; it reports the application version from the player settings at
        /// run time.
        /// </summary>
        public string VersionText
        {
            get
            {
                return Application.version;
            }
        }

        public bool Validate()
        {
            // The checks are combined with &= rather than returning early, so all of them run and
            // any single failure makes the result false.
            var valid = true;

            valid &= CustomerServiceEmail.IsValidEmail();

            valid &= !ContactElementButtonText.IsNullOrEmpty();
            valid &= !ContactElementTitleText.IsNullOrEmpty();
            valid &= !ContactElementBodyText.IsNullOrEmpty();
            valid &= !SubjectText.IsNullOrEmpty();
            valid &= !BodyText.IsNullOrEmpty();

            return valid;
        }
    }
}
