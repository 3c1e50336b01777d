/*
 * Matches an object graph against a partly filled probe of the same type, in a query-by-example
 * style. Each Probe returns true when every field set in the probe equals the target's field.
 * Empty strings, zero or non-positive numbers, DateTime.MinValue and default values act as
 * wildcards. Collections are matched as subsets: each probe element needs at least one matching
 * target element, and several probe elements may match the same one. Department matching descends
 * through people and nested departments, persons through bio, properties, levels, identifiers and
 * extra parameters, and levels through access points, timezones and intervals, each step calling
 * the Probe overload for the next type down.
 */
using System;
using System.Linq;

namespace dralaria.boilerplate.data.model
{
    public static class ProbeExtension
    {
        public static bool Probe(this Department department, Department probe)
        {
            // Uid and Name constrain the match only when the probe sets them; a probe with both
            // empty passes this step for any department.
            if ((!string.IsNullOrEmpty(probe.Uid) && probe.Uid != department.Uid) || (!string.IsNullOrEmpty(probe.Name) && probe.Name != department.Name)) return false;

            // Every probe person must match some person directly in this department; an empty
            // probe people list passes.
            if (!probe.People.All(p => department.People.Any(x => x.Probe(p)))) return false;

            // Child departments are compared layer by layer through probeDepartmentByLayers, not
            // only by direct pairing.
            if (!probeDepartmentByLayers(department.Departments.ToArray(), probe.Departments.ToArray())) return false;

            return true;
        }

        /// <summary>
        /// Compares one depth level of departments against the same depth level of probe
        /// departments, then recurses one level down on the flattened children of both sides until
        /// the probe side has no more children. An empty probes array returns true.
        /// </summary>
        private static bool probeDepartmentByLayers(Department[] departments, Department[] probes)
        {
            // Each probe department must be matched whole, including its own subtree via
            // Department.Probe, by at least one department of this layer.
            if(probes.Any() && !probes.All(p => departments.Any(d => d.Probe(p)))) return false;

            // People are pooled across the whole layer, so a probe person may be found under any
            // department of the layer, not only under the one its probe department matched.
            var probePeoples = probes.SelectMany(x => x.People).ToList();
            var peoples = departments.SelectMany(x => x.People);
            if (probePeoples.Any() && !probePeoples.All(p => peoples.Any(x => x.Probe(p)))) return false;

            // Example: probes [P with children A, B] against departments [D1 with child X, D2 with
            // child Y] give next-layer probes [A, B] checked against [X, Y], so A and B may each
            // match a child of either D1 or D2.
            var probeDepartments = probes.SelectMany(x => x.Departments).ToArray();
            var ds = departments.SelectMany(x => x.Departments).ToArray();
            if (probeDepartments.Any() && !probeDepartmentByLayers(ds, probeDepartments)) return false;

            return true;
        }

        public static bool Probe(this Person person, Person probe)
        {
            if (!string.IsNullOrEmpty(probe.Uid) && probe.Uid != person.Uid) return false;

            // A SerialId of zero or below is treated as unset.
            if (probe.SerialId > 0 && probe.SerialId != person.SerialId) return false;

            // The bio is checked only when the probe has one; each of its three name parts is a
            // separate optional constraint against the person's bio.
            if (probe.Bio != default
                && ((!string.IsNullOrEmpty(probe.Bio.Name) && probe.Bio.Name != person.Bio.Name)
                    || (!string.IsNullOrEmpty(probe.Bio.Surname) && probe.Bio.Surname != person.Bio.Surname)
                    || (!string.IsNullOrEmpty(probe.Bio.Patronymic) && probe.Bio.Patronymic != person.Bio.Patronymic)))
                return false;

            if(probe.Properties != default)
            {
                // GetCurrentValues yields a map keyed by property name; when it returns null the
                // whole properties block is skipped, including Begin and Expired.
                var values = probe.Properties.GetCurrentValues();
                // Begin and Expired constrain the match only when they have values. The boolean
                // flags are compared only when their name appears as a key in that map, because a
                // plain bool has no empty value to serve as a wildcard.
                if (values != null && (
                    (probe.Properties.Begin.HasValue && probe.Properties.Begin != person.Properties.Begin)
                    || (probe.Properties.Expired.HasValue && probe.Properties.Expired != person.Properties.Expired)
                    || (values.ContainsKey(nameof(probe.Properties.IsBlocked)) && probe.Properties.IsBlocked != person.Properties.IsBlocked)
                    || (values.ContainsKey(nameof(probe.Properties.IsGuest)) && probe.Properties.IsGuest != person.Properties.IsGuest)
                    || (values.ContainsKey(nameof(probe.Properties.Antipassback)) && probe.Properties.Antipassback != person.Properties.Antipassback)
                    ))
                    return false;
            }

            // Each probe access level must match at least one of the person's levels via
            // Level.Probe; the same person level may satisfy several probe levels.
            foreach(var probeLevel in probe.AccessData.Levels)
            {
                if(!person.AccessData.Levels.Any(x => x.Probe(probeLevel))) return false;
            }

            // Each probe identifier must match at least one of the person's identifiers through
            // the IIdentifier overload.
            foreach(var probeIdentifier in probe.AccessData.Identifiers)
            {
                if (!person.AccessData.Identifiers.Any(x => x.Probe(probeIdentifier))) return false;
            }

            // Additional parameters are compared with Equals, so they match exactly, with no
            // wildcard fields.
            foreach(var probeParam in probe.AdditionalParams)
            {
                if (!person.AdditionalParams.Any(x => x.Equals(probeParam))) return false;
            }

            return true;
        }

        public static bool Probe(this IIdentifier identifier, IIdentifier probe)
        {
            // Uid and Name come from the IIdentifier interface and are checked before the concrete
            // type is known.
            if ((!string.IsNullOrEmpty(probe.Uid) && probe.Uid != identifier.Uid)
                    || (!string.IsNullOrEmpty(probe.Name) && probe.Name != identifier.Name))
                return false;

            // Dispatches on the target's concrete identifier type, and the probe must be the same
            // closed generic type. Example: a Wiegand identifier probed with a SmartCard
            // identifier returns false even when Uid and Name match. Types not listed fall to
            // default and never match.
            switch(identifier)
            {
                case Identifier<Wiegand> i:
                    {
                        if(probe is Identifier<Wiegand> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                case Identifier<SmartCard> i:
                    {
                        if (probe is Identifier<SmartCard> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                case Identifier<TouchMemory> i:
                    {
                        if (probe is Identifier<TouchMemory> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                case Identifier<Picture> i:
                    {
                        if (probe is Identifier<Picture> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                case Identifier<Finger> i:
                    {
                        if (probe is Identifier<Finger> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                case Identifier<Face> i:
                    {
                        if (probe is Identifier<Face> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                case Identifier<Pin> i:
                    {
                        if (probe is Identifier<Pin> probeIdentifier)
                            return i.Id.Probe(probeIdentifier.Id);
                        else
                            return false;
                    }
                default: return false;
            }
        }

        public static bool Probe(this Wiegand wiegand, Wiegand probe)
        {
            // Example: a probe with Card 0, Facility 12 and Size 0 matches any Wiegand whose
            // Facility is 12, whatever its card number and size.
            if ((probe.Card > 0 && probe.Card != wiegand.Card)
                || (probe.Facility > 0 && probe.Facility != wiegand.Facility)
                || (probe.Size != 0 && probe.Size != wiegand.Size)
            )
                return false;

            return true;
        }

        public static bool Probe(this SmartCard smartCard, SmartCard probe)
        {
            // Card, KeyA and KeyB are constraints only when non-empty, and a Block of 0 means
            // unset.
            if ((!string.IsNullOrEmpty(probe.Card) && !probe.Card.Equals(smartCard.Card))
                || (!string.IsNullOrEmpty(probe.KeyA) && probe.KeyA != smartCard.KeyA)
                || (!string.IsNullOrEmpty(probe.KeyB) && probe.KeyB != smartCard.KeyB)
                || (probe.Block != 0 && probe.Block != smartCard.Block)
                )
                return false;

            return true;
        }

        public static bool Probe(this TouchMemory touchMemory, TouchMemory probe)
        {
            if (!string.IsNullOrEmpty(probe.Id)
                && probe.Id != touchMemory.Id
                )
                return false;

            return true;
        }

        public static bool Probe(this Picture picture, Picture probe)
        {
            // Base64 content is compared as a whole string, so a picture matches only when its
            // encoded text is identical.
            if((!string.IsNullOrEmpty(probe.Base64) && probe.Base64 != picture.Base64)
                || (!string.IsNullOrEmpty(probe.Type) && probe.Type != picture.Type))
                return false;

            return true;
        }

        public static bool Probe(this Finger finger, Finger probe)
        {
            // An Index of 0 is treated as unset.
            if((!string.IsNullOrEmpty(probe.Id) && probe.Id != finger.Id)
                || (probe.Index != 0 && probe.Index != finger.Index))
                return false;

            return true;
        }

        public static bool Probe(this Face face, Face probe)
        {
            if (!string.IsNullOrEmpty(probe.Id) && probe.Id != face.Id)
                return false;

            return true;
        }

        public static bool Probe(this Pin pin, Pin probe)
        {
            if (!string.IsNullOrEmpty(probe.Code) && probe.Code != pin.Code)
                return false;

            return true;
        }

        public static bool Probe(this Level level, Level probe)
        {
            // && binds tighter than ||, so the unparenthesised Uid check groups as its own
            // condition, the same as the Name check.
            if (!string.IsNullOrEmpty(probe.Uid) && probe.Uid != level.Uid
                    || (!string.IsNullOrEmpty(probe.Name) && probe.Name != level.Name))
                return false;


            // Each probe access point must match some access point of the level, and that
            // comparison in turn compares their timezones.
            foreach(var probeAccessPoint in probe.AccessPoints)
            {
                if (!level.AccessPoints.Any(x => x.Probe(probeAccessPoint)))
                    return false;
            }

            return true;
        }

        public static bool Probe(this AccessPoint accessPoint, AccessPoint probe)
        {
            if(!string.IsNullOrEmpty(probe.Uid) && probe.Uid != accessPoint.Uid
                || (!string.IsNullOrEmpty(probe.Name) && probe.Name != accessPoint.Name))
                return false;

            // The timezone is compared on every call that gets this far, with the probe's timezone
            // as the pattern; a probe timezone with unset Uid and Name and empty interval lists
            // matches any timezone.
            if(!accessPoint.Timezone.Probe(probe.Timezone))
                return false;

            return true;
        }

        public static bool Probe(this Timezone timezone, Timezone probe)
        {
            if (!string.IsNullOrEmpty(probe.Uid) && probe.Uid != timezone.Uid
                    || (!string.IsNullOrEmpty(probe.Name) && probe.Name != timezone.Name))
                return false;

            // Plain intervals and shiftwork intervals are matched as two separate subsets.
            foreach(var probeInterval in probe.Intervals)
            {
                if (!timezone.Intervals.Any(x => x.Probe(probeInterval)))
                    return false;
            }

            foreach(var probeShiftworkInterval in probe.ShiftworkIntervals)
            {
                if (!timezone.ShiftworkIntervals.Any(x => x.Probe(probeShiftworkInterval)))
                    return false;
            }

            return true;
        }

        public static bool Probe(this TimezoneInterval interval, TimezoneInterval probe)
        {
            // A default probe interval matches anything. Otherwise DateTime.MinValue marks an
            // unset Begin or End, and Days of zero or below is unset.
            if (probe != default)
            {
                if ((!string.IsNullOrEmpty(probe.Uid) && probe.Uid != interval.Uid)
                    || (!string.IsNullOrEmpty(probe.Name) && probe.Name != interval.Name)
                    || (probe.Begin != DateTime.MinValue && probe.Begin != interval.Begin)
                    || (probe.End != DateTime.MinValue && probe.End != interval.End)
                    || (probe.Days > 0 && probe.Days != interval.Days))
                    return false;
            }
            return true;
        }

        public static bool Probe(this TimezoneShiftworkInterval interval, TimezoneShiftworkInterval probe)
        {
            // Same wildcard rules as TimezoneInterval.Probe, folded into one condition; a Period
            // of zero or below is unset.
            if (probe != default
                && ((!string.IsNullOrEmpty(probe.Uid) && probe.Uid != interval.Uid)
                    || (!string.IsNullOrEmpty(probe.Name) && probe.Name != interval.Name)
                    || (probe.Period > 0 && probe.Period != interval.Period)
                    || (probe.Start != DateTime.MinValue && probe.Start != interval.Start)
                    || (probe.Begin != DateTime.MinValue && probe.Begin != interval.Begin)
                    || (probe.End != DateTime.MinValue && probe.End != interval.End)))
                return false;

            return true;
        }
    }
}
