/*
 * Names the stages of an update run, from connecting through to the final success or failure
 * outcome.
 */
namespace VelroRix.Model.Enums
{
    public enum PhaseEnum
    {
        CONNECT,
        DOWNLOAD,
        UPDATE,
        READY_SUCCESS_NOTHING_FOUND,
        READY_SUCCESS_MINOR,
        READY_SUCCESS_MAJOR,
        READY_SUCCESS_MAJOR_WEBSITE,
        READY_FAILURE
    }
}
