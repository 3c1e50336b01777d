/*
 * Protobuf enums for second-factor authentication: the result codes of a second-factor check and
 * the kind of two-factor method configured.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Auth {

  #region Enums
  /// <summary>
  /// Success is zero, the proto3 default, so a response whose code field is unset reads as
  /// AuthenticateSfcOk; any failure must be set explicitly.
  /// </summary>
  public enum EAuthenticateSecondFactorCode {
    [pbr::OriginalName("AUTHENTICATE_SFC_OK")] AuthenticateSfcOk = 0,
    [pbr::OriginalName("AUTHENTICATE_SFC_GENERAL_ERROR")] AuthenticateSfcGeneralError = 1,
    [pbr::OriginalName("AUTHENTICATE_SFC_WRONG_SESSION")] AuthenticateSfcWrongSession = 2,
    [pbr::OriginalName("AUTHENTICATE_SFC_WRONG_SUPERVISOR")] AuthenticateSfcWrongSupervisor = 3,
    [pbr::OriginalName("AUTHENTICATE_SFC_WRONG_CODE")] AuthenticateSfcWrongCode = 4,
    [pbr::OriginalName("AUTHENTICATE_SFC_ATTEMPT_LIMIT_EXCEEDED")] AuthenticateSfcAttemptLimitExceeded = 5,
    [pbr::OriginalName("AUTHENTICATE_SFC_TIME_EXCEEDED")] AuthenticateSfcTimeExceeded = 6,
  }

  public enum ETFAType {
    /// <summary>
    /// Zero means two-factor is off, so an unset TFA type leaves the second factor disabled.
    /// </summary>
    [pbr::OriginalName("NOT_ENABLED")] NotEnabled = 0,
    /// <summary>
    /// TFA by Google Authenticator
    /// </summary>
    [pbr::OriginalName("GOOGLE_AUTHENTICATOR")] GoogleAuthenticator = 1,
    /// <summary>
    /// TFA by supervisor
    /// </summary>
    [pbr::OriginalName("SUPERVISOR_AUTHENTICATOR")] SupervisorAuthenticator = 2,
  }

  #endregion
}

#endregion Designer generated code
