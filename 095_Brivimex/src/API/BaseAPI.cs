/*
 * Defines the shared command, event and state names as string constants in nested classes. Each
 * constant's value becomes the item name, and its field name becomes the symbol name. Its
 * attributes supply argument and return types plus localized titles and descriptions drawn from
 * BaseAPITitle.
 */
namespace Brivimex.API
{
    using Brivimex.API.Commands;
    using Brivimex.API.Events;
    using Brivimex.API.Resources;
    using Brivimex.Event.Verbalized;

    // ReSharper disable ClassNeverInstantiated.Global

    public abstract class BaseAPI
    {
        protected BaseAPI() { }

        public abstract class Commands
        {
            /// <summary>
            /// Through ApiMetadataItem.Create this yields Name "scopes_get" and SymbolName
            /// "ScopesGet", with a required EntitiesScopesGetArguments argument. It has no
            /// description attribute, so Description stays null.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesGetArguments))]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesGet = "scopes_get";

            [ApiArgument(typeof(EntitiesScopesSetArguments))]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesSet = "scopes_set";

            /// <summary>
            /// With no ApiArgument, ArgumentType is null and IsArgumentOptional is true.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// Get and Modify declare neither argument nor return type, so both stay null and the
            /// argument counts as optional.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string Get = "get";

            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string Modify = "modify";
        }

        public abstract class Events
        {
            /// <summary>
            /// For an event, ApiReturn names the payload type carried with the event.
            /// </summary>
            [ApiReturn(typeof(ConfigurationChangedEvent))]
            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string ConfigurationChanged = "configuration_changed";

            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string Connected = "connected";

            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string Disconnected = "disconnected";

            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string Modified = "modified";

            /// <summary>
            /// Only a title is declared here, so the item's Description remains null.
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesModified = "scopes_modified";

            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string StateChanged = "state_changed";
        }

        public abstract class States
        {
            /// <summary>
            /// The single state item; a title and a description are both resolved from
            /// BaseAPITitle.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle)), DescriptionLocalized(typeof(BaseAPITitle))]
            public const string State = "state";
        }
    }
}
