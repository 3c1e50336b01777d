/*
 * Defines the reply records for account queries, additions, deletions, updates and password
 * changes, all built on BaseResponse. The delete and update replies add no members and reuse the
 * add reply's AccountID.
 */
namespace dralaria.driver.ixdalin.module.api.responses.account;

[System.Serializable]
public record AccountInfosQueryResponse() : BaseResponse
{
    /// <summary>
    /// Has no initializer, so a newly built response holds null here, not an empty array.
    /// </summary>
    public AccountInfo[] AccountInfos { get; set; }
}

public record AccountInfo()
{
    public int ID { get; set; }

    public string AccountName { get; set; } = string.Empty;

    public System.DateTime CreateDate { get; set; }

    public string CreateBy { get; set; } = string.Empty;

    /// <summary>
    /// Per-account permission flags; each one is false unless it is set.
    /// </summary>
    public bool CanEditPersonnel { get; set; }

    public bool CanEditDevice { get; set; }

    public bool CanEditAccount { get; set; }

    public bool CanEditCardFormat { get; set; }
}

[System.Serializable]
public record AddAccountInfoResponse() : BaseResponse
{
    public int AccountID { get; set; }
}

[System.Serializable]
public record DeleteAccountInfoResponse : AddAccountInfoResponse;

[System.Serializable]
public record UpdateAccountInfoResponse : AddAccountInfoResponse;

[System.Serializable]
public record UpdateAccountPasswordResponse() : BaseResponse;
