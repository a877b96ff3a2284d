/*
 * Supplies fixed German texts for the UpdateMessages interface, one constant string per property,
 * so a caller holding an UpdateMessages reference gets German wording without any lookup or
 * external data. The empty constructor keeps no state, so any two instances behave the same.
 */
using System;
using VelroRix.Model.Languages;

namespace VelroRix.Languages
{
    public class UpdateMessagesDE : UpdateMessages
    {
        public UpdateMessagesDE()
        {
        }

        #region UpdateMessages Members

        public string MessageConnect
        {
            get { return "Verbindung wird hergestellt."; }
        }

        public string MessageDownload
        {
            get { return "Download wird durchgeführt."; }
        }

        public string MessageUpdate
        {
            get { return "Anwendung wird aktualisiert."; }
        }

        public string MessageReady
        {
            get { return "Die Aktualisierung ist abgeschlossen."; }
        }

        public string MessageCancel
        {
            get { return "Abbrechen"; }
        }

        public string MessageContinue
        {
            get { return "Fortfahren"; }
        }

        public string MessageSuccessNoUpdate
        {
            get { return "Sie besitzen bereits die neuste Version"; }
        }

        public string MessageSuccessSettingUpdate
        {
            // Returned unchanged on every read; nothing here depends on which update phase is
            // running or on any settings.
            get { return "Es wurde eine Einstellungs Aktualisierung durchgeführt."; }
        }

        public string MessageSuccessMajorUpdate
        {
            get { return "Es ist eine neue Programmversion verfügbar."; }
        }

        public string MessageSuccessMajorUpdateWebsite
        {
            // Embedded \n characters split this text over four lines, so whatever displays it must
            // honour line feeds to get the intended layout.
            get { return "Es ist eine neue Programmversion verfügbar.\nBitte besuchen\nSie die Webseite\nder Anwendung"; }
        }

        public string MessageFailure
        {
            get { return "Die Verbindung zum Update-Server ist fehlgeschlagen."; }
        }

        #endregion
    }
}
