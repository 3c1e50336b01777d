/*
 * Builds the API user record sent to a controller from a Person. It takes the first Wiegand
 * identifier, the first picture identifier and every finger identifier. It then resolves the
 * permitted door addresses and timezone, converts the picture to a face asynchronously and fills
 * the ApiPerson. A failed face conversion is swallowed, so the user is still sent without a face.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.zkteco.module.services;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.lib.draw.service;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module.extensions
{
	public static class PersonExtension
	{
		internal static async ValueTask<ApiPerson> ToApiPerson(this Person person,
			IUnit controller, IImageConverter<ZKtecoDriver> imageConverter, ILogger logger, CancellationToken token)
		{
			var wId = person.AccessData.Identifiers
				.Where(x => x is Identifier<Wiegand>)
				.FirstOrDefault();

			var pId = person.AccessData.Identifiers
				.Where(x => x is Identifier<Picture>)
				.FirstOrDefault();

			var fingerIds = person.AccessData.Identifiers
				.Where(x => x is Identifier<Finger>);

			string tzId;
			int[] uids;
			// If any access level applies everywhere, every door child's address is granted with
			// timezone "always"; otherwise doors and timezone come from GetZoneId.
			if (!person.AccessData.Levels.Any(x => x.IsEverywhere()))
			{
				(tzId, uids) = controller.GetZoneId(person);
			}
			else
			{
				uids = controller.GetChildren()
					.Where(x => x.InternalType == "AX_ZK_PUSH_DOOR")
					.Select(x => x.GetAddress())
					.ToArray();
				tzId = "always";
			}

			var face = default(ZkFace);
			if (pId is not null)
			{
				try
				{
					face = await pId.GetFace(imageConverter, token);
				}
				catch (Exception e)
				{
					// The exception is logged only when Debug is enabled, though at error level;
					// face stays default.
					if (logger.IsEnabled(LogLevel.Debug))
						logger.LogError(Consts.LOG_ID, e, "Failed to get face");
				}
			}

			return new ApiPerson
			{
				Card = new ProximityCard((ulong)(wId?.GetWiegand() ?? 0)),
				LinkedTzId = tzId,
				AccessedDoors = uids,
				Name = person.Bio.Name,
				Surname = person.Bio.Surname,
				Password = person.AccessData.GetPassword(),
				StartTime = person.Properties.Begin?.AddDays(-1) ?? default,
				EndTime = person.Properties.Expired.GetValueOrDefault(),
				Privilage = person.GetPrivilege(),
				Uid = person.Uid,

				Face = face,
				FingerPrints = fingerIds.GetFingers(),
			};
		}

		private static int GetPrivilege(this Person person)
		{
			// The privilege comes from the "zk_user_privalage" parameter; a missing, null or
			// non-integer value yields 0.
			if (person.AdditionalParams.TryGetValue("zk_user_privalage", out var privalege))
			{
				if (!int.TryParse(privalege?.ToString() ?? "0", out var priv))
					return 0;

				return priv;
			}
			return 0;
		}

		private static string GetPassword(this AccessData id)
		{
			// The first Pin identifier's code is the password; with no Pin it is an empty string.
			var pId = id.Identifiers.FirstOrDefault(x => x is Identifier<Pin>);
			if (pId is Identifier<Pin> pin)
				return pin.Id.Code;

			return "";
		}

		private static ulong GetWiegand(this IIdentifier id)
		{
			if (id is Identifier<Wiegand> w)
				return ((ulong)w.Id.Facility << 16) + ((ulong)w.Id.Card);

			return 0;
		}

		private static async ValueTask<ZkFace> GetFace(this IIdentifier id, IImageConverter<ZKtecoDriver> converter, CancellationToken token)
		{
			if (id is Identifier<Picture> p)
			{
				var str = await converter.Resize(p.Id.Resource, token);
				return new ZkFace(str);
			}

			return default;
		}

		private static ZkFingerPrint[] GetFingers(this IEnumerable<IIdentifier> ids)
		{
			var list = new List<ZkFingerPrint>();
			foreach (var i in ids)
				if (i is Identifier<Finger> f && f.Id.Id == "zkteco")
					list.Add(new ZkFingerPrint(f.Id.Index, f.Id.Resource.GetBase64()));

			return list.ToArray();
		}

		private static (string, int[]) GetZoneId(this IUnit u, Person person)
		{
			// Only access points found under this controller are kept; the first point's timezone
			// applies to all, and no points means an empty timezone and no doors.
			var points = person.AccessData.Levels
				.SelectMany(x => x.AccessPoints)
				.Where(x => u.GetNode(x.Uid) is not null)
				.ToArray();

			if (!points.Any())
				return (string.Empty, Array.Empty<int>());

			return (points[0].Timezone.Uid, points
				.Select(x => u.GetNode(x.Uid).Settings.Get<int>("address", 0))
				.ToArray());
		}
	}
}
