/*
 * Builds the requests this driver sends to the hub and its readers from node settings and person
 * records, and answers questions about them. GetConnectionInfo reads the hub address and
 * credentials from the root node, while GetListOfSerials, SelectParameters and SelectRelayParams
 * read per-reader settings from its children. Each Contains* check lists exactly the keys read by
 * GetConnectionInfo, by the reader branch of SelectParameters, or by SelectRelayParams, so a
 * caller can tell which group a settings change touches. ConvertToAddEmployeeRequest turns a
 * person into an employee request, using the timestamp converters for card validity dates.
 * HasAccessToBiosmart decides whether that person belongs on the hub at all.
 */
using dralaria.boilerplate.data.model;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart.module.api;

public static class BiosmartUtils
{
	public static ConnectionInfo GetConnectionInfo(this RootNode<ISmarthubApi> root)
	{
		var host = root.Settings.Get("param_sh_ip", "localhost");
		var port = root.Settings.Get("param_sh_port", 8081);
		var baseUrl = $"http://{host}:{port}";
		var login = root.Settings.Get("param_sh_login", "");
		var password = root.Settings.Get("param_sh_password", "");

		return new ConnectionInfo
		{
			Host     = host,
			Port     = port,
			BaseUrl  = baseUrl,
			Login    = login,
			Password = password
		};
	}

	public static List<long> GetListOfSerials(this RootNode<ISmarthubApi> root)
	{
		var list = new List<long>();

		// Walks only the root's direct children, each of which holds its serial as text.
		foreach(var node in root.GetChildren())
		{
			var serial = 0L;
			// A serial that is not a valid long, whether malformed text or beyond long range,
			// skips that child instead of aborting the whole list.
			try
			{
				serial = long.Parse(node.Settings.Get("param_pj_serial", "0"));
			}
			catch(Exception)
			{
				continue;
			}

			// Zero, the default for a missing serial, and negative values are left out, so the
			// list holds only positive serials.
			if(serial > 0)
				list.Add(serial);
		}

		return list;
	}

	/// <summary>
	/// Builds a local-time DateTime from the separate date and time parts; a part outside
	/// DateTime's ranges, such as month 13, makes the constructor throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static DateTime ConvertToDatetime(this Dev_grpcTimestamp timestamp)
		=> new((int)timestamp.Date.Year, (int)timestamp.Date.Month,  (int)timestamp.Date.Day,
		       (int)timestamp.Time.Hour, (int)timestamp.Time.Minute, (int)timestamp.Time.Second,
		       DateTimeKind.Local);

	/// <summary>
	/// Copies only down to whole seconds, so a round trip through ConvertToDatetime drops
	/// milliseconds and yields Local kind.
	/// </summary>
	public static Dev_grpcTimestamp ConvertFromDatetime(this DateTime dateTime)
		=> new()
		{
			Date = new Dev_grpcDate
			{
				Year  = dateTime.Year,
				Month = dateTime.Month,
				Day   = dateTime.Day
			},
			Time = new Dev_grpcTime
			{
				Hour   = dateTime.Hour,
				Minute = dateTime.Minute,
				Second = dateTime.Second
			}
		};

	/// <summary>
	/// True when any changed key is one of the hub connection settings read by GetConnectionInfo;
	/// keys match exactly and case-sensitively.
	/// </summary>
	public static bool ContainsConnectionSettings(this IDictionary<string, (object? New, object? Old)> changes)
	{
		var names = new List<string>( //
		                              new[]
		                              {
			                              "param_sh_ip",
			                              "param_sh_port",
			                              "param_sh_login",
			                              "param_sh_password"
		                              });

		return changes.Any(item => names.Contains(item.Key));
	}

	/// <summary>
	/// True when any changed key is one of the eight settings that SelectParameters sends for a
	/// reader node.
	/// </summary>
	public static bool ContainsReaderSettings(this IDictionary<string, (object? New, object? Old)> changes)
	{
		var names = new List<string>( //
		                              new[]
		                              {
			                              "param_pj_access_mode",
			                              "param_pj_direction",
			                              "param_pj_temp_enable",
			                              "param_pj_access_on_fail",
			                              "param_pj_temp_min",
			                              "param_pj_temp_max",
			                              "param_pj_temp_compensation",
			                              "param_pj_measure_try_count"
		                              });

		return changes.Any(item => names.Contains(item.Key));
	}

	/// <summary>
	/// True when any changed key is one of the two settings SelectRelayParams puts into the relay
	/// action.
	/// </summary>
	public static bool ContainsRelaySettings(this IDictionary<string, (object? New, object? Old)> changes)
	{
		var names = new List<string>( //
		                              new[]
		                              {
			                              "param_pj_open_time",
			                              "param_pj_wait_pass"
		                              });

		return changes.Any(item => names.Contains(item.Key));
	}

	/// <summary>
	/// Builds a settings request for one device: the hub root is addressed as device 0, and any
	/// other node is treated as a reader addressed by its own serial.
	/// </summary>
	public static Dev_grpcSettingsRequest SelectParameters(this IUnit node)
	{
		var request = new Dev_grpcSettingsRequest
		{
			Settings = new Dev_grpcSettings()
		};
		var list = new List<SettingsParameter>();

		// Hub
		if(node is RootNode<ISmarthubApi>)
		{
			request.Device = 0;

			var quality         = node.Settings.Get("param_sh_quality",               65);
			var antispoofing    = node.Settings.Get("param_sh_antispoofing_enable",   true);
			var successDelay    = node.Settings.Get("param_sh_delay_success",         1500);
			var successNotFound = node.Settings.Get("param_sh_delay_failed",          500);

			// These three hub parameters are sent with fixed values rather than settings:
			// direction 0, event images off and automatic reader updates off.
			list.Add(new SettingsParameter
			{
				Id = "common.direction",
				ValueUint = new ParameterValueUInt
				{
					Value = 0L
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "logevents.save_event_images",
				ValueBool = new ParameterValueBool
				{
					Value = false
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "common.auto_update_readers",
				ValueBool = new ParameterValueBool
				{
					Value = false
				}
			});

			// The remaining four hub parameters come from settings, with defaults such as quality
			// 65 and delays of 1500 and 500 when unset.
			list.Add(new SettingsParameter
			{
				Id = "identification.quality",
				ValueUint = new ParameterValueUInt
				{
					Value = quality
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "identification.antispoofing.use",
				ValueBool = new ParameterValueBool
				{
					Value = antispoofing
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "identification.delay.success",
				ValueUint = new ParameterValueUInt
				{
					Value = successDelay
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "identification.delay.failed",
				ValueUint = new ParameterValueUInt
				{
					Value = successNotFound
				}
			});
		}
		// Reader
		else
		{
			// Reader requests are addressed by the reader's serial setting, read with no default.
			request.Device = node.Settings.Get<long>("param_pj_serial");

			var accessMode          = node.Settings.Get("param_pj_access_mode",      0);
			var direction           = node.Settings.Get("param_pj_direction",        0);
			var temeratureMode      = node.Settings.Get("param_pj_temp_enable",      false);
			var accessOnFail        = node.Settings.Get("param_pj_access_on_fail",   false);
			var tempMin             = node.Settings.Get("param_pj_temp_min",         34.0);
			var tempMax             = node.Settings.Get("param_pj_temp_max",         38.0);
			var tempCompensation    = node.Settings.Get("param_pj_temp_compensation", 0.0);
			var countRepeatMeasures = node.Settings.Get("param_pj_measure_try_count", 5);

			list.Add(new SettingsParameter
			{
				Id = "identification.mode",
				ValueUint = new ParameterValueUInt
				{
					Value = accessMode
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "temperature_sensor.use",
				ValueBool = new ParameterValueBool
				{
					Value = temeratureMode
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "temperature_sensor.compensation",
				ValueDouble = new ParameterValueDouble
				{
					Value = tempCompensation
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "temperature_sensor.min",
				ValueDouble = new ParameterValueDouble
				{
					Value = tempMin
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "temperature_sensor.max",
				ValueDouble = new ParameterValueDouble
				{
					Value = tempMax
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "temperature_sensor.grant_access_on_fail",
				ValueBool = new ParameterValueBool
				{
					Value = accessOnFail
				}
			});
			list.Add(new SettingsParameter
			{
				Id = "temperature_sensor.measure_try_count",
				ValueUint = new ParameterValueUInt
				{
					Value = countRepeatMeasures
				}
			});

			// Readers send their configured direction under the same id that the hub branch fixes
			// to 0.
			list.Add(new SettingsParameter
			{
				Id = "common.direction",
				ValueUint = new ParameterValueUInt
				{
					Value = direction
				}
			});
		}

		// The list is attached only after one branch has filled it.
		request.Settings.Parameter = list;

		return request;
	}

	/// <summary>
	/// Builds a relay action for one reader; the same serial fills the action's Uid, its Serial and
	/// the single relay entry's Serial.
	/// </summary>
	public static Dev_grpcRelayAction SelectRelayParams(this IUnit node)
	{
		var action    = new Dev_grpcRelayAction();

		var serial    = node.Settings.Get<long>("param_pj_serial");
		// Open time defaults to 5000 and waiting for a pass defaults to off when unset.
		var openTime  = node.Settings.Get("param_pj_open_time", 5000L);
		var waitClose = node.Settings.Get("param_pj_wait_pass", false);

		action.Uid    = serial;
		action.Serial = serial;
		action.Relay = new List<Dev_grpcRelay>
		               {
			               new()
			               {
				               Serial    = serial,
				               OpenTime  = openTime,
				               WaitPass  = waitClose
			               }
		               };

		return action;
	}
	
	/// <summary>
	/// Writes each entry onto the root's settings as an object, in dictionary order, including
	/// entries whose value is null.
	/// </summary>
	public static void SetRootSettings(this RootNode<ISmarthubApi> root, Dictionary<string, object?> settings)
	{
		foreach(var setting in settings)
			root.Settings.Set<object>(setting.Key, setting.Value);
	}

	/// <summary>
	/// Builds an add-employee request: the person's bio fills the employee record, identifiers
	/// become cards or the PIN, and access entries are added per device the person may use.
	/// </summary>
	public static Dev_grpcAddEmployeeRequest //
		ConvertToAddEmployeeRequest(this Person   person,
		                            int           personId,
		                            RootNode<ISmarthubApi> root)
	{
		var request = new Dev_grpcAddEmployeeRequest
		{
			Employee = new Dev_grpcEmployee()
		};
		request.Employee.Cards  = new List<Dev_grpcCard>();
		request.Access          = new List<Dev_grpcEmployeeAccess>();
		var associatedCardUids = new List<string>();

		// The caller's id is used both as the employee id and, as text, as the employee number.
		request.Employee.Id             = personId;
		request.Employee.EmployeeNumber = personId.ToString();
		request.Employee.FirstName      = person.Bio.Name;
		request.Employee.MiddleName     = person.Bio.Patronymic;
		request.Employee.LastName       = person.Bio.Surname;

		foreach(var item in person.AccessData.Identifiers)
			switch(item)
			{
				// A Wiegand card is packed into one value with the facility code shifted into the
				// upper 16 bits and the card number ORed into the lower bits, e.g. facility 1 and
				// card 2 give 65538, sent as a decimal string.
				case Identifier<Wiegand> wiegand:
				{
					uint wiegandValue = (uint)(wiegand.Id.Facility << 16) | (uint)wiegand.Id.Card;
					// Card validity comes from the person's Begin and Expired dates; when either
					// is null an empty date object is sent instead.
					request.Employee.Cards.Add(new Dev_grpcCard
					{
						Uid   = wiegandValue.ToString(),
						Start = person.Properties.Begin  == null ? new Dev_grpcDate() : person.Properties.Begin.Value.ConvertFromDatetime().Date,
						Stop  = person.Properties.Expired == null ? new Dev_grpcDate() : person.Properties.Expired.Value.ConvertFromDatetime().Date
					});

					break;
				}

				// Smart cards are sent with their card number as a decimal string and the same
				// validity dates.
				case Identifier<SmartCard> smartCard:
				{
					request.Employee.Cards.Add(new Dev_grpcCard
					{
						Uid   = smartCard.Id.Card.ToString(),
						Start = person.Properties.Begin  == null ? new Dev_grpcDate() : person.Properties.Begin.Value.ConvertFromDatetime().Date,
						Stop  = person.Properties.Expired == null ? new Dev_grpcDate() : person.Properties.Expired.Value.ConvertFromDatetime().Date
					});

					break;
				}

				// Only one PIN is kept: a later PIN identifier overwrites an earlier one, and a
				// code that is not a valid long becomes 0.
				case Identifier<Pin> pin:
					request.Employee.Pin = long.TryParse(pin.Id.Code, out long result) ? result : 0;
					break;
			}

		// Card UIDs are collected after all identifiers are read, and this one list instance is
		// shared by every access entry built below.
		foreach(var card in request.Employee.Cards)
			associatedCardUids.Add(card.Uid);

		// Access everywhere, then all linked readers
		if(person.AccessData.Levels.Any(x => x.IsEverywhere()))
		{
			// Everywhere access adds an entry for every linked device serial from the root's
			// device logic, skipping 0; biometrics are enabled and Blocked is 1 or 0.
			foreach(var serial in root.DeviceLogic.GetSerialsLinkedDevices())
				if(serial != 0)
					request.Access.Add(new Dev_grpcEmployeeAccess //
					                   {
						                   CardUids  = associatedCardUids,
						                   Biometrics = true,
						                   Device    = serial,
						                   Blocked   = person.Properties.IsBlocked ? 1 : 0
					                   });
		}
		else
		{
			// Otherwise only child readers the person owns get an entry, each addressed by its
			// serial setting; a person owning none gets an empty access list.
			foreach(var reader in root.GetChildren())
			{
				if(person.IsOwner(reader.Uid))
				{
					request.Access.Add(new Dev_grpcEmployeeAccess //
					                   {
						                   CardUids  = associatedCardUids,
						                   Biometrics = true,
						                   Device    = reader.Settings.Get<long>("param_pj_serial"),
						                   Blocked   = person.Properties.IsBlocked ? 1 : 0
					                   });
				}
			}
		}

		return request;
	}

	/// <summary>
	/// A person qualifies only with a level that is not nowhere, plus either an everywhere level or
	/// ownership of one of the node's children, and the current time inside the credential period.
	/// </summary>
	public static bool HasAccessToBiosmart(this Person person, IUnit node)
	{
		// A person with no levels, or only nowhere levels, fails here whatever they own.
		bool result = person.AccessData.Levels.Any(x => !x.IsNowhere());
		
		if(result && (person.AccessData.Levels.Any(x => x.IsEverywhere()) || node.GetChildren().Any(x => person.IsOwner(x.Uid))))
			result = true;
		else
			result = false;

		bool inCredentialPeriod = true;

		// A null Begin or Expired leaves that side open; against the local DateTime.Now, a future
		// Begin or a past Expired excludes the person.
		if((person.Properties.Begin != null && person.Properties.Begin.Value > DateTime.Now) ||
		   (person.Properties.Expired != null && person.Properties.Expired.Value < DateTime.Now))
			inCredentialPeriod = false;

		return result && inCredentialPeriod;
	}
}
