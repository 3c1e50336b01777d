/*
 * Extension helpers that turn platform driver descriptions into this module's terms and look up
 * units in the unit tree. Driver type strings go through GetDriverType first, and GetInternalType
 * and GetGroup then map that cleaned name to an internal type constant or a group. TopologySort
 * orders a flat driver list so that each parent comes before its children, and the Uuid converters
 * copy ids between the two generated Uuid types. Units are matched to Beltano objects through
 * their "param_uuid" setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.api;
using dralaria.driver.beltano.module.parametrs;
using dralaria.driver.beltano.module.types;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.beltano.module.extensions
{
    public static class BeltanoExtensions
    {
        public static string GetPropertyByName(this LDriverFullInfo driverInfo, string key)
        {
            // Properties are searched before States, so a key present in both returns the
            // Properties value; the first match wins within each list.
            LResourcePropertyValue? prop = driverInfo.Properties.FirstOrDefault(i => i.PropertyName == key);
            if (prop != null)
                return prop.Value.Val;

            prop = driverInfo.States.FirstOrDefault(i => i.PropertyName == key);
            if (prop != null)
                return prop.Value.Val;

            // A key found in neither list gives an empty string rather than null, so callers
            // cannot tell a missing key from an empty value.
            return string.Empty;
        }

        public static IUnit? GetUnitById(this RootNode<IBeltanoApi> root, BeltanoId id)
        {
            // Root nodes are excluded, and the unit's "param_uuid" setting is compared with the
            // id's string form; the first match is returned, or null when no unit carries that id.
            return root.GetNodes((n) => (n.InternalType != BeltanoTypes.ROOT)).FirstOrDefault((n) => n.Settings.Get<string>("param_uuid") == id.ToString());
        }

        public static string GetDriverType(this LDriverFullInfo driverInfo)
        {
            // Only the text before the first comma is kept, e.g. "A.B.DoorDriver, Assembly" gives
            // "A.B.DoorDriver", which is the form the lookups in GetInternalType and GetGroup are
            // keyed on.
            return driverInfo.DriverType.Val.Split(',').FirstOrDefault() ?? throw new InvalidOperationException($"Invalid driverType. Type of object can not be null or empty. Object ID = {new BeltanoId(driverInfo.Id)}");
        }

        public static string GetInternalType(this LDriverFullInfo driverInfo)
        {
            string driverType = GetDriverType(driverInfo);

            // Several driver type names share one internal type: three door drivers map to DOOR
            // and two CAN controller drivers map to CAN_CONTROLLER.
            Dictionary<string, string> typesMap = new Dictionary<string, string>()
            {
                { "BeltaNo.Driver.KeyKeeper.KeyKeeperControllerDriver", BeltanoTypes.LAN_CONTROLLER }
                , { "VVIInvestment.BeltaNo.Driver.Acs.LanCanConverterDriver", BeltanoTypes.LAN_CONVERTER }
                , { "VVIInvestment.BeltaNo.Driver.Acs.CanControllerDriver", BeltanoTypes.CAN_CONTROLLER }
                , { "VVIInvestment.BeltaNo.Driver.Acs.Drivers.Acs103.CanControllerAcs103Driver", BeltanoTypes.CAN_CONTROLLER }
                , { "VVIInvestment.BeltaNo.Driver.Acs.Drivers.Virtual.VirtualAcsControllerDriver", BeltanoTypes.VIRTUAL_CONTROLLER }
                , { "VVIInvestment.BeltaNo.Driver.Acs.TwoSidedDoorDriver", BeltanoTypes.DOOR }
                , { "VVIInvestment.BeltaNo.Driver.Acs.OneSidedDoorDriver", BeltanoTypes.DOOR }
                , { "VVIInvestment.BeltaNo.Driver.Acs.Drivers.Acs103.AccessPoints.TwoSidedDoorAcs103Driver", BeltanoTypes.DOOR }
                , { "VVIInvestment.BeltaNo.Driver.Acs.TourniquetDriver", BeltanoTypes.TOURNIQUET }
                , { "VVIInvestment.BeltaNo.Driver.Acs.GateDriver", BeltanoTypes.GATE }
                , { "BeltaNo.Driver.Face.FaceRecognitionDriver", BeltanoTypes.FACE_TERMINAL }
                , { "BeltaNo.Driver.KeyKeeper.KeyPointDriver", BeltanoTypes.KEY }
            };

            // Any type name not in the map yields UNRESOLVED instead of throwing.
            return typesMap.GetValueOrDefault(driverType, BeltanoTypes.UNRESOLVED);
        }

        public static GroupId GetGroup(this LDriverFullInfo driverInfo)
        {
            string driverType = GetDriverType(driverInfo);
            // Only these six type names get a group; every other type, including CAN controllers,
            // doors, tourniquets and gates, gets NONE.
            switch (driverType)
            {
                case "VVIInvestment.BeltaNo.Driver.Acs.UsbCanConverterDriver":
                case "VVIInvestment.BeltaNo.Driver.Acs.LanCanConverterDriver":
                    return GroupId.CONVERTERS_GROUP;
                case "VVIInvestment.BeltaNo.Driver.Acs.Drivers.Virtual.VirtualAcsControllerDriver":
                    return GroupId.VIRTUAL_CONTROLLERS_GROUP;
                case "BeltaNo.Driver.KeyKeeper.KeyKeeperControllerDriver":
                    return GroupId.LAN_CONTROLLERS_GROUP;
                case "BeltaNo.Driver.Face.FaceRecognitionDriver":
                    return GroupId.FACETERMINALS_GROUP;
                case "BeltaNo.Driver.KeyKeeper.KeyPointDriver":
                    return GroupId.KEYS_GROUP;


                default: return GroupId.NONE;
            }
        }

        /// <summary>
        /// Упорядочивает объекты API SP-Beltano (и самого SCP-Beltano) по иерархии.
        /// </summary>
        public static (LDriverFullInfo? parent, LDriverFullInfo child)[] TopologySort(this LDriverFullInfo[] drivers, LDriverFullInfo parent)
        {
            // Children are indexed by their parent's id first, so the walk below finds each node's
            // children with one lookup; drivers without a ParentId are never added and are reached
            // only if passed in as the starting parent.
            Dictionary<Uuid, List<LDriverFullInfo>> childsByParent = new Dictionary<Uuid, List<LDriverFullInfo>>();
            foreach (LDriverFullInfo driver in drivers)
            {
                if (driver.ParentId is not null)
                {
                    if (!childsByParent.ContainsKey(driver.ParentId.Id))
                    {
                        childsByParent[driver.ParentId.Id] = new();
                    }
                    childsByParent[driver.ParentId.Id].Add(driver);
                }
            }

            List<(LDriverFullInfo? parent, LDriverFullInfo child)> sortedDrivers = new();
            Queue<LDriverFullInfo> parentQueue = new();

            // The starting parent is always the first entry, paired with a null parent.
            sortedDrivers.Add((null, parent));
            parentQueue.Enqueue(parent);

            // A breadth-first walk: each dequeued node's children are appended and queued, so
            // every child appears after its parent. Example: with P the start, A and C children of
            // P and B a child of A, the result is (null,P), (P,A), (P,C), (A,B). Drivers that do
            // not descend from the start are left out.
            while (parentQueue.Count > 0)
            {
                LDriverFullInfo current = parentQueue.Dequeue();
                if (childsByParent.TryGetValue(current.Id, out List<LDriverFullInfo>? children))
                {
                    foreach (LDriverFullInfo child in children)
                    {
                        sortedDrivers.Add((current, child));
                        parentQueue.Enqueue(child);
                    }
                }
            }
            return sortedDrivers.ToArray();
        }

        /// <summary>
        /// Возвращает <see cref="BeltanoId"/> юнита.
        /// </summary>
        /// <param name="unit">Целевой юнит.</param>
        /// <returns><see cref="BeltanoId"/> юнита или <see cref="BeltanoId.Root"/> если его идентификатор не задан.</returns>
        public static BeltanoId GetBeltanoId(this IUnit unit)
        {
            // An empty or whitespace-only setting counts as unset and maps to BeltanoId.Root.
            var id = unit.Settings.Get<string>(BeltanoParams.UUID, string.Empty);
            return !string.IsNullOrWhiteSpace(id) ? new BeltanoId(id) : BeltanoId.Root;
        }
        public static dralaria.driver.beltano.grpc.main.Uuid ToMainUuid(this Uuid source)
        {
            // Both Uuid types carry the id as two 64-bit halves, so copying Low64 and High64 is
            // the whole conversion; ToCommonUuid below does the reverse.
            return new dralaria.driver.beltano.grpc.main.Uuid() { Low64 = source.Low64, High64 = source.High64 };
        }
        public static Uuid ToCommonUuid(this dralaria.driver.beltano.grpc.main.Uuid source)
        {
            return new Uuid() { Low64 = source.Low64, High64 = source.High64 };
        }
    }
}
