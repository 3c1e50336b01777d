using dralaria.driver.salto.module.api.salto_models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.salto.module.api;

public static class EventExtension
{
	/// <summary>
	/// Returns a localised event with unit type the whole root node, if unit node doesn't exist, otherwiese with the unit node
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="root"></param>
	/// <param name="localizer"></param>
	/// <param name="sat"></param>
	/// <returns></returns>
	public static IEvent GetEvent<T>(this RootNode<T> root, IStringLocalizer localizer, SaltoDBAuditTrail sat) where T : IDisposable
	{
		IUnit unitNode;
		string operationCodeCode = string.Empty;
		string operationCodeDesc = string.Empty;
		string subjectDesc = string.Empty;
		// Converted to UTC before being stored on the event.
		DateTime dt = sat.EventDateTime.ToUniversalTime();

		// The code is zero-padded to four digits, so operation code 7 becomes "EVENT_0007" and the
		// resource key looked up is "event_0007".
		operationCodeCode = $"EVENT_{sat.OperationCode:D4}";
		operationCodeDesc = localizer[operationCodeCode.ToLower()];

		// If the "operation code" don't start with "FH_", then search for the unit node
		if (!operationCodeDesc.StartsWith("FH_"))
			unitNode = root.GetNode((u => u.InternalType == "AX_SALTO_DOOR" && u.Settings.Get<string>("door_id") == sat.DoorID));
		// else associate it to the root
		else unitNode = root;

		if (!string.IsNullOrWhiteSpace(sat.SubjectID))
		{
			// Only cardholders and software operators get a subject note; any other subject type
			// leaves it empty.
			switch (sat.SubjectType)
			{
				case AuditSubjectType.Cardholder:
					subjectDesc = string.Format(localizer["msg_cardholder_fmt"], sat.SubjectID);
					break;
				case AuditSubjectType.SoftwareOperator:
					subjectDesc = string.Format(localizer["msg_db_operator_fmt"], sat.SubjectID);
					break;
				default:
					subjectDesc = string.Empty;
					break;
			}
		}

		// A missing door node or an empty localized text both fall back to the root's
		// unhandled-event entry, which carries neither the subject note nor the audit-trail time.
		return unitNode is null || string.IsNullOrWhiteSpace(operationCodeDesc) ?
			root.CreateEvent("EVENT_UNHANDLED_EVENT", localizer["EVENT_UNHANDLED_EVENT".ToLower()]) :
			unitNode.CreateEvent(operationCodeCode, operationCodeDesc, subjectDesc, dt);
	}

	/// <summary>
	/// Returns a localised exception with unit type the whole root node
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="root"></param>
	/// <param name="localizer"></param>
	/// <param name="saltoExc"></param>
	/// <returns></returns>
	public static IEvent GetExceptionEvent<T>(this RootNode<T> root, IStringLocalizer localizer, SaltoException saltoExc) where T : IDisposable
	{
		// The error code becomes the key suffix, so code 12 looks up "exception_12".
		LocalizedString exceptionDesc = localizer[$"exception_{saltoExc.Code}"];

		return root.CreateEvent(
			"EVENT_SALTO_EXCEPTION",
			localizer["EVENT_SALTO_EXCEPTION".ToLower()],
			exceptionDesc);
	}
}
