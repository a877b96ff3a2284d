/*
 * Implements UpdateMessages by looking up each text, at the moment it is read, in the LanguageInfo
 * given to the constructor, using the property's own name as the entry key. This lets language
 * data supply wording beyond the fixed German and English classes. Nothing is cached, so every
 * property read calls GetEntry again.
 */
using VelroRix.Model.Languages;
using CalviRa;

namespace VelroRix.Languages
{
    public class UpdateMessagesGeneric : UpdateMessages
    {
        /// <summary>
        /// Stored by the constructor without a null check; a null value shows up only when a
        /// property is first read and GetEntry is called on it.
        /// </summary>
        private LanguageInfo li;

        public UpdateMessagesGeneric(LanguageInfo li)
        {
            this.li = li;
        }

        #region UpdateMessages Members

        public string MessageConnect
        {
            // The key strings must match the entry names in the language data exactly; renaming a
            // property does not change the key it looks up.
            get { return li.GetEntry("MessageConnect"); }
        }

        public string MessageDownload
        {
            get { return li.GetEntry("MessageDownload"); }
        }

        public string MessageUpdate
        {
            get { return li.GetEntry("MessageUpdate"); }
        }

        public string MessageReady
        {
            get { return li.GetEntry("MessageReady"); }
        }

        public string MessageCancel
        {
            get { return li.GetEntry("MessageCancel"); }
        }

        public string MessageContinue
        {
            get { return li.GetEntry("MessageContinue"); }
        }

        public string MessageSuccessNoUpdate
        {
            get { return li.GetEntry("MessageSuccessNoUpdate"); }
        }

        public string MessageSuccessSettingUpdate
        {
            get { return li.GetEntry("MessageSuccessSettingUpdate"); }
        }

        public string MessageSuccessMajorUpdate
        {
            get { return li.GetEntry("MessageSuccessMajorUpdate"); }
        }

        public string MessageSuccessMajorUpdateWebsite
        {
            get { return li.GetEntry("MessageSuccessMajorUpdateWebsite"); }
        }

        public string MessageFailure
        {
            get { return li.GetEntry("MessageFailure"); }
        }

        #endregion
    }
}
