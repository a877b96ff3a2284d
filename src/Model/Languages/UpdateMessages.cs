/*
 * Lists the user-facing texts an update run needs, one read-only string per message, so the
 * German, English and LanguageInfo-based implementations can be swapped without changing callers.
 */
using System;

namespace VelroRix.Model.Languages
{
    public interface UpdateMessages
    {
        String MessageConnect { get; }

        String MessageDownload { get; }

        String MessageUpdate { get; }

        String MessageReady { get; }

        String MessageCancel { get; }

        String MessageContinue { get; }

        String MessageSuccessNoUpdate { get; }

        String MessageSuccessSettingUpdate { get; }

        String MessageSuccessMajorUpdate { get; }

        String MessageSuccessMajorUpdateWebsite { get; }

        String MessageFailure { get; }
    }
}
