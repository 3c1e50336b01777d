/*
 * Layers message contracts: every message renders its command text, indexed ones add an Id, query
 * ones a Table, and option queries an Option.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests; 

public interface IPushMessage {
    /// <summary>
    /// Five of these match values in Commands, and UNKNOWN DEVICE has no match there.
    /// </summary>
    const string DataCount = "DATA COUNT";
    const string DataQuery = "DATA QUERY";
    const string CommandSetOptions = "SET OPTIONS";
    const string CommandEnrollBio = "ENROLL_BIO";
    const string CommandAuth = "AUTH";
    const string CommandUnknownDevice = "UNKNOWN DEVICE";

    string GetCommand();

}

public interface IPushIndexedMessage : IPushMessage {
    int Id { get; }
}

public interface IPushQueryIndexedMessage : IPushIndexedMessage {
    string Table { get; }
}

public interface IPushOptionQueryIndexedMessage : IPushQueryIndexedMessage {
    string Option { get; }
}
