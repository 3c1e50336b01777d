/*
 * Builds a one-line text description of a Msg from its action, its sender and, when both are
 * present, the user's name and id.
 */
using dralaria.driver.satel_ethma.module.impl.Mapper;
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;

namespace dralaria.driver.satel_ethma.module.impl.Helpers;

internal static class CoreMessageHelper
{
    /// <summary>
    /// Prefers SrcSender and falls back to Sernder (the JSON "Sender" field) only when SrcSender is
    /// null or empty, so the result can still be null or empty.
    /// </summary>
    private static string GetSrcSenderParam(Msg react)
    {
        if (!string.IsNullOrEmpty(react.SrcSender))
        {
            return react.SrcSender;
        }
        else
        {
            return react.Sernder;
        }
    }

    /// <summary>
    /// Returns an empty string unless both name and id are non-empty, so a name without an id
    /// yields nothing. For example, name "admin" and id "1" give "admin [1]".
    /// </summary>
    private static string GetUserData(Msg msg)
    {
        string userId = msg.UserId;
        string userName = msg.UserName;

        if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userId))
        {
            return string.Empty;
        }

        return $"{userName} [{userId}]";
    }

    /// <summary>
    /// For action "Arm", sender "panel" and user "admin"/"1" the result is "Arm - panel : admin
    /// [1]". Without full user data the " : ..." part is dropped and the result is "Arm - panel".
    /// </summary>
    public static string GetReactDescription(Msg msg)
    {
        string actionName = msg.Action;
        string srcSenderParam = GetSrcSenderParam(msg);

        string userData = GetUserData(msg);

        if (!string.IsNullOrEmpty(userData))
        {
            return $"{actionName} - {srcSenderParam} : {userData}";
        }

        return $"{actionName} - {srcSenderParam}";
    }
}
