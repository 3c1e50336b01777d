/*
 * Converts device user records into domain people and device fingerprint items into finger
 * identifiers for AutoMapper. The person conversion cannot run on its own: the caller must put
 * level and identifier collections into the mapping context items, or it throws CoreException.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.resources;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using AutoMapper;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.mapper
{
    public class HikvisionDataConverter : ITypeConverter<UserInfo, Person>, ITypeConverter<FingerPrintItem, IIdentifier>
    {
        public Person Convert(UserInfo source, Person destination, ResolutionContext context)
        {
            // Each check fails on a missing key or on a value of the wrong type, so a collection
            // with another element type also throws.
            if (!context.Items.TryGetValue("levels", out var levelsObject) || levelsObject is not IReadOnlyCollection<Level> levels)
                throw new CoreException("Levels are required", CoreError.InternalLogic);
            if (!context.Items.TryGetValue("identifiers", out var identifiersObject) || identifiersObject is not IReadOnlyCollection<IIdentifier> identifiers)
                throw new CoreException("Identifiers are required", CoreError.InternalLogic);
            Bio bio = new(source.Name ?? string.Empty, string.Empty, string.Empty);
            // Validity bounds are set only when the device marks the window as enabled; otherwise
            // both stay null.
            Properties properties = new()
            {
                Begin = source.Valid.Enable ? source.Valid.BeginTime.GetDateTime(source.Valid.TimeType) : null,
                Expired = source.Valid.Enable ? source.Valid.EndTime.GetDateTime(source.Valid.TimeType) : null
            };
            // Device-specific fields are carried as custom values; a missing verify mode becomes
            // the enum's default value before the int cast.
            Dictionary<string, object> customs = new()
            {
                { "external_id", source.EmployeeNo },
                { "hikvision_verify_type", (int)source.UserVerifyMode.GetValueOrDefault() },
                { "hikvision_user_type", (int)source.UserType }
            };

            return new(string.Empty, 0, bio, properties, new(levels, identifiers), new(), customs, Array.Empty<Vehicle>());
        }

        /// <summary>
        /// Only the index and the raw data are copied; destination and context are ignored.
        /// </summary>
        public IIdentifier Convert(FingerPrintItem source, IIdentifier destination, ResolutionContext context) => new Identifier<Finger>()
        {
            Id = new()
            {
                Index = source.FingerPrintID,
                Resource = new BinaryResource(source.FingerData)
            }
        };
    }
}
