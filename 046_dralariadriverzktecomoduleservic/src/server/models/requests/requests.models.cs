/*
 * Each record struct renders its fields into one device command string of the form C:{Id}:DATA
 * followed by a QUERY or DELETE on a named table. Where UserId is present it becomes a Pin=
 * filter, targeting one user's rows instead of all.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests;

public record struct QueryUsersModel(int Id) : IPushIndexedMessage {
    /// <summary>
    /// Names only the table, with no fielddesc or filter clause.
    /// </summary>
    public string GetCommand() => $"C:{Id}:DATA QUERY tablename=user";
}

public record struct QueryAllUsersModel(int Id) : IPushQueryIndexedMessage {
    public string Table => "user";
    /// <summary>
    /// Built from Table, so Id 7 yields C:7:DATA QUERY tablename=user,fielddesc=*,filter=*.
    /// </summary>
    public string GetCommand() => $"C:{Id}:DATA QUERY tablename={Table},fielddesc=*,filter=*";
}

public record struct GetExtUserNameByIdModel(int Id, int UserId) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA QUERY tablename=extuser,fielddesc=*,filter=Pin={UserId}";
}

public record struct GetUserNameByIdModel(int Id, int UserId) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA QUERY tablename=user,fielddesc=*,filter=Pin={UserId}";
}

public record struct RemoveTransactionsModel(int Id) : IPushIndexedMessage {
    /// <summary>
    /// The trailing * selects every row, unlike the Pin= forms.
    /// </summary>
    public string GetCommand() => $"C:{Id}:DATA DELETE transaction *";
}

public record struct RemoveTemplatesModel(int Id) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE templatev10 *";
}


public record struct RemoveTemplateCommand(int Id, int UserId) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE templatev10 Pin={UserId}";
}

public record struct RemoveHolidaysModel(int Id) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE holiday *";
}

public record struct RemoveBioPhotoModel(int Id) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE biodata *";
}

public record struct RemoveMultiCardModel(int Id) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE multimcard *";
}


public record struct RemoveMulCardsModel(int Id) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE mulcarduser *";
}

/// <summary>
/// With no access modifier this type is internal to its assembly.
/// </summary>
record struct RemoveMulCardModel(int Id, int UserId) : IPushIndexedMessage {
    public string GetCommand() => $"C:{Id}:DATA DELETE mulcarduser Pin={UserId}";
}
