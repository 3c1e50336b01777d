/*
 * Holds one logged door-reader event for a user, with its time and image kept as strings.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;

public record struct UserEventLogDetails(
   int AlarmLogID,
   int DoorID,
   string EventDateTime,
   string MessageDescription,
   string ReaderName,
   string SubCategoryName,
   string UserID,
   string UserImage,
   string UserName
);
