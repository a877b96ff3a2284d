/*
 * Supplies fixed English texts for the UpdateMessages interface, one constant string per property,
 * so a caller holding an UpdateMessages reference gets English wording without any lookup or
 * external data. The empty constructor keeps no state, so any two instances behave the same.
 */
using VelroRix.Model.Languages;

namespace VelroRix.Languages
{
    public class UpdateMessagesEN : UpdateMessages
    {
        public UpdateMessagesEN()
        {
        }

        #region UpdateMessages Members

        public string MessageConnect
        {
            get { return "Establishing connection."; }
        }

        public string MessageDownload
        {
            get { return "Download is initiated."; }
        }

        public string MessageUpdate
        {
            get { return "Application is updated."; }
        }

        public string MessageReady
        {
            get { return "Update finished."; }
        }

        public string MessageCancel
        {
            get { return "Cancel"; }
        }

        public string MessageContinue
        {
            get { return "Continue"; }
        }

        public string MessageSuccessNoUpdate
        {
            // Returned unchanged on every read; nothing here depends on the update phase or on any
            // settings.
            get { return "You already use the latest version"; }
        }

        public string MessageSuccessSettingUpdate
        {
            get { return "A settings update has been done."; }
        }

        public string MessageSuccessMajorUpdate
        {
            get { return "A new application version is available."; }
        }

        public string MessageSuccessMajorUpdateWebsite
        {
            // Embedded \n characters split this text over four lines, so whatever displays it must
            // honour line feeds to get the intended layout.
            get { return "A new application version is available.\nPlease visit\nthe applications\nwebsite."; }
        }

        public string MessageFailure
        {
            get { return "Connection to the update server failed."; }
        }

        #endregion
    }
}
