/*
 * Turns API-side person and time-zone data into device protocol command models, and builds the
 * ordered message sequences sent to one device serial. The iterator builders call the converters
 * for each model. Each message gets its own command id from IServerService.GetCommandId, so ids
 * follow the order in which messages are produced. Configuration flags decide which messages
 * appear and how fields are encoded: multi-card mode, privilege support, date format, C2 versus
 * other controllers, and which biometrics the device supports. CreateFormats and
 * CreateDefaultFormats pair the pattern constants with bit counts.
 */
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.driver.zkteco.module.services.repository.models;
using dralaria.driver.zkteco.module.services.server;
using dralaria.driver.zkteco.module.services.server.extensions;
using dralaria.driver.zkteco.module.services.server.models;
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.api.extensions;
using static dralaria.driver.zkteco.module.services.api.factories.PacketFactory;

internal static class ApiConverter
{
    /// <summary>
    /// Pattern strings, each paired with a bit count in CreateFormats; the A variants appear only
    /// there and not in CreateDefaultFormats.
    /// </summary>
    internal const string
        W26="pccccccccccccccccccccccccp:eeeeeeeeeeeeeooooooooooooo",
        W26A = "pssssssssccccccccccccccccp:eeeeeeeeeeeeeooooooooooooo",
        W34    ="pccccccccccccccccccccccccccccccccp:eeeeeeeeeeeeeeeeeooooooooooooooooo",
        W34A   ="pccccccccccccccccccccccccccccccccp:eeeeeeeeeeeeeeeeeooooooooooooooooo",
        W36    ="pssssssssssssssssccccccccccccccccccp:oooooooooooooooeeeeeeeeeeeeeeeeeeeee",
        W37    ="psssssssssssssssscccccccccccccccccccp:eeeeeeeeeeeeeeeeeeboooooooooooooooooo",
        W37A   ="pmmmmsssssssssssscccccccccccccccccccp:eeeeeeeeeeeeeeeeeeooooooooooooooooooo",
        W50    ="pssssssssssssssssccccccccccccccccccccccccccccccccp:eeeeeeeeeeeeeeeeeeeeeeeeeooooooooooooooooooooooooo",
        W66    ="pccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccccp:eeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeooooooooooooooooooooooooooooooooo";

    internal static RemoveTimezoneModel GetRemoveTimeZoneCommand(int Id, string TimeZoneId)
    {
        return new RemoveTimezoneModel
        {
            Id = Id,
            TimeZoneId = TimeZoneId
        };
    }

    internal static RemoveMulCardModel GetRemoveMulCardCommand(int id, int userId)
        => new RemoveMulCardModel
        {
            Id = id,
            UserId = userId
        };

    internal static RemoveTemplateCommand GetRemoveTemplatevCommand(int id, int userId)
        => new RemoveTemplateCommand
        {
            Id = id,
            UserId = userId
        };

    internal static RemoveUserExModel GetRemoveUserExCommand(int id, int userId)
        => new RemoveUserExModel
        {
            Id = id,
            UserId = userId
        };

    internal static RemoveUserModel GetRemoveUserCommand(int id, int userId)
        => new RemoveUserModel
        {
            Id = id,
            UserId = userId
        };

    /// <summary>
    /// Builds the main user record. The date encoding and the privilege are chosen by the caller's
    /// flags, not read from configuration here.
    /// </summary>
    internal static UpdateUserModel ToProtocolUserModel(this ApiPerson person, int Id, bool isMulCard, bool supportPrivalage, bool isFmtFunOn)
    {
        // With no start date, the value is "0" in the date-format mode, or otherwise today minus
        // one year as yyyyMMdd (on 2024-05-10 that gives "20230510"). A set date is encoded either
        // by OldEncodeTime or as yyyyMMdd.
        var startTime = person.StartTime == default
            ? isFmtFunOn ? "0"  // For password and smart card based systems. Otherwise, system consider startdate is year 2000.
            : DateTime.Now.AddYears(-1).ToString("yyyyMMdd")
            : isFmtFunOn ? person.StartTime.OldEncodeTime().ToString()
            : person.StartTime.ToString("yyyyMMdd");
        // With no end date, the value is int.MaxValue in the date-format mode, or otherwise ten
        // years from now as yyyyMMdd.
        var endTime = person.EndTime == default
            ? isFmtFunOn ? int.MaxValue.ToString()
            : DateTime.Now.AddYears(10).ToString("yyyyMMdd")
            : isFmtFunOn ? person.EndTime.OldEncodeTime().ToString()
            : person.EndTime.ToString("yyyyMMdd");
        return new()
        {
            Id = Id,
            UserId = person.Id,
            StartTime = startTime,
            EndTime = endTime,
            Privilege = supportPrivalage ? person.Privilage : 0,
            Password = person.Password,
            Card = isMulCard ? "" : person.Card.GetDigit(),
            Name = person.Name + " " + person.Surname
        };
    }

    internal static UpdateExtUserModel ToProtocolUserExtModel(this ApiPerson person, int Id)
    {
        return new UpdateExtUserModel
        {
            Id = Id,
            UserId = person.Id,
            Name = person.Name,
            Surname = person.Surname
        };
    }

    internal static UpdateMulCardModel ToProtocolCardModel(this ApiPerson person, int Id)
    {
        return new UpdateMulCardModel
        {
            Id = Id,
            UserId = person.Id,
            Card = person.Card.GetHex()
        };
    }

    /// <summary>
    /// One template command per fingerprint. ToArray runs GetCommandId once per entry, in
    /// FingerPrints order.
    /// </summary>
    internal static UpdateFingerTemplateModel[] ToFingerModel(this ApiPerson person, string serial, IServerService server)
    {
        return person.FingerPrints.Select(x =>
         new UpdateFingerTemplateModel
         {
             Id = server.GetCommandId(serial),
             Index = x.Index,
             IsValid = true,
             Template = x.FingerBase64,
             UserId = person.Id
         }
        )
        .ToArray();
    }

    /// <summary>
    /// Size is the character length of the base64 string, not the decoded byte count.
    /// </summary>
    internal static BioPhotoModel ToBioPhotoModel(this ApiPerson person, int Id)
    {
        return new BioPhotoModel
        {
            Id = Id,
            Content = person.Face.FaceBase64,
            UserId = person.Id,
            Type = BiophotoType.VisibleLightFace,
            Size = person.Face.FaceBase64.Length
        };
    }

    /// <summary>
    /// One command per palm entry, each with its own command id, copying every field as is.
    /// </summary>
    internal static MultiBioDataModel[] ToPalmModel(this ApiPerson person, string serial, IServerService server)
    {
        return person.MultiBioData.GetPalm.Select(x =>
          new MultiBioDataModel
          {
              Id = server.GetCommandId(serial),
              Pin = x.Pin,
              No = x.No,
              Index = x.Index,
              Valid = x.Valid,
              Duress = x.Duress,
              Type = x.Type,
              MajorVer = x.MajorVer,
              MinorVer = x.MinorVer,
              Format = x.Format,
              BioData = x.BioData
          }
        )
        .ToArray();
    }

    /// <summary>
    /// Builds a door bitmask in which door n sets bit n-1. For example, doors 1 and 3 give 1 + 4 =
    /// 5. An empty door list gives level 0.
    /// </summary>
    internal static UpdateAuthorizeModel ToProtocolAuthorizeModel(this ApiPerson person, int Id, string TzId, int? DeviceId = null)
    {
        var level = 0;
        foreach (var i in person.AccessedDoors)
        {
            level += 1 << (i - 1);
        }

        return new()
        {
            Id = Id,
            UserId = person.Id,
            Level = level,
            TimezoneId = TzId,
            DeviceId = DeviceId
        };
    }

    /// <summary>
    /// C2 controllers get one model per door entry. Level is the entry's position plus one, not the
    /// door number, so doors [3, 5] give levels 1 and 2. Id is left unset and filled in by the
    /// caller.
    /// </summary>
    internal static UpdateAuthorizeModel[] ToProtocolC2AuthorizeModel(this ApiPerson person, string TzId, int DeviceId)
    {
        var models = new UpdateAuthorizeModel[person.AccessedDoors.Length];
        foreach (var (i, x) in person.AccessedDoors.Select((x, i) => (i, x)))
        {
            models[i] = new()
            {
                UserId = person.Id,
                Level = i + 1,
                TimezoneId = TzId,
                DeviceId = DeviceId
            };
        }

        return models;
    }

    internal static ScheduleModel ToProtocolModel(this ApiTimeZone tz, int ZoneId, int Id)
    {
        // Groups intervals by DayIndex and keeps the original order within each day. Days without
        // intervals are absent from the dictionary passed to WeekModel.
        var listInterval = tz.Intervals.GroupBy(x => x.DayIndex).ToDictionary(x => x.Key, group => group.Select(x => getTime(x.Begin, x.End)).ToArray());
        var week = new WeekModel(listInterval);
        return new(Id, ZoneId, week);
    }

    private static string getTime(TimeOnly begin, TimeOnly end)
    {
        // Packs begin and end as HHMM numbers, with begin in the upper 16 bits. For example,
        // 08:30–17:00 gives (830 << 16) + 1700 = 54396580.
        return (((begin.Hour * 100 + begin.Minute) << 16) + (end.Hour * 100 + end.Minute)).ToString();
    }

    /// <summary>
    /// Every pattern with its bit count; the default set below leaves out W26A, W34A and W37A.
    /// </summary>
    internal static IEnumerable<(int BitsLength, string Name)> CreateFormats()
    {
        yield return (26, W26);
        yield return (26, W26A);
        yield return (34, W34);
        yield return (34, W34A);
        yield return (36, W36);
        yield return (37, W37);
        yield return (37, W37A);
        yield return (50, W50);
        yield return (66, W66);
    }

    internal static IEnumerable<(int BitsLength, string Name)> CreateDefaultFormats()
    {
        yield return (26, W26);
        yield return (34, W34);
        yield return (36, W36);
        yield return (37, W37);
        yield return (50, W50);
        yield return (66, W66);
    }

    /// <summary>
    /// As an iterator, it requests command ids only while being enumerated, and enumerating it
    /// again requests new ids. A face is sent only if its base64 is non-empty, and palms only when
    /// there is at least one.
    /// </summary>
    internal static IEnumerable<IPushIndexedMessage> CreateBiometricMessages(this IServerService server, ZKtecoConfiguration configuration, string serial, ApiPerson person)
    {
        if (configuration.IsFingerprintSupported())
        {
            var messageFingers = person.ToFingerModel(serial, server);
            foreach (var x in messageFingers)
            {
                yield return x;
            }
        }


        if (configuration.IsFaceSupported())
        {
            if (!string.IsNullOrEmpty(person.Face.FaceBase64))
            {
                yield return person.ToBioPhotoModel(server.GetCommandId(serial));
            }
        }

        if (configuration.IsPalmSupported())
        {
            if (person.MultiBioData.GetPalm.Any())
            {
                var messagePalm = person.ToPalmModel(serial, server);
                foreach (var x in messagePalm)
                {
                    yield return x;
                }
            }
        }
    }

    internal static IEnumerable<IPushIndexedMessage> CreateUserMessages(this IServerService server, ZKtecoConfiguration configuration, string serial, ApiPerson person, string tzId)
    {
        // Privilege is supported only when the device is neither Inbio nor C2. The user record and
        // extended record come first, so the card and authorization follow them in id order.
        yield return person.ToProtocolUserModel(server.GetCommandId(serial), configuration.IsSupportedMultiCards, (!configuration.IsInbio && !configuration.IsC2), configuration.IsDateFmtFunOn);
        yield return person.ToProtocolUserExtModel(server.GetCommandId(serial));

        if (configuration.IsSupportedMultiCards)
        {
            // Multi-card mode is switched on before the hex card record is sent.
            yield return new SetMultiCardOn(server.GetCommandId(serial));
            yield return person.ToProtocolCardModel(server.GetCommandId(serial));
        }

        if (!configuration.IsC2)
        {
            // DeviceId is 1 when the configuration supports device ids, and null otherwise.
            yield return person.ToProtocolAuthorizeModel(server.GetCommandId(serial), tzId, configuration.IsSupportedDeviceID ? 1 : null);
        }
        else
        {
            // The C2 models carry no Id, so each one is copied with a fresh command id through the
            // record's with expression.
            var models = person.ToProtocolC2AuthorizeModel(tzId, 1);
            foreach (var m in models)
            {
                var result = m with { Id = server.GetCommandId(serial) };
                yield return result;
            }
        }
    }

    /// <summary>
    /// Removes the user's card, templates, extended record and finally the user record, each with
    /// its own command id.
    /// </summary>
    internal static IEnumerable<IPushIndexedMessage> CreateRemoveUserMessages(this IServerService server, string serial, int id)
    {
        yield return GetRemoveMulCardCommand(server.GetCommandId(serial), id);
        yield return GetRemoveTemplatevCommand(server.GetCommandId(serial), id);
        yield return GetRemoveUserExCommand(server.GetCommandId(serial), id);
        yield return GetRemoveUserCommand(server.GetCommandId(serial), id);
    }
}
