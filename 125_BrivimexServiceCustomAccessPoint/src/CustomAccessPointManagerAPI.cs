/*
 * Declares the custom access point manager endpoint on top of AccessPointManagerBaseAPI: it fixes
 * the endpoint name and path, supplies localized title and description attributes, and adds three
 * command names, each tied by attributes to its argument and return types. The command classes
 * refer back to these constants through their Name attributes, so a constant's string and the
 * types attached to it here must stay in step. The class and its nested Commands and Events
 * classes are abstract and hold no logic.
 */
using Brivimex.AccessPoint;
using Brivimex.AccessPoint.Manager;
using Brivimex.API;
using Brivimex.Service.CustomAccessPointManager.Resources;
using Brivimex.Service.CustomAccessPointManager.Commands;

namespace Brivimex.Service.CustomAccessPointManager
{
    #region Class Declaration

    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class CustomAccessPointManagerAPI : AccessPointManagerBaseAPI
    {
        #region Signatures Declarations

        /// <summary>
        /// The new modifier hides the base API's Name, SignatureBase and Signature, so lookups
        /// through this type see these values instead of the inherited ones.
        /// </summary>
        public new const string Name = "access_point_manager";
        public new const string SignatureBase = "/sys/custom_access_points";
        /// <summary>
        /// Assigned from a string, which relies on an implicit conversion from string to
        /// EndpointSignature.
        /// </summary>
        public new static readonly EndpointSignature Signature = SignatureBase;

        #endregion
        #region Nested Classes

        /// <summary>
        /// Localized title attribute whose text comes from the CustomAccessPointManagerAPITitle
        /// resource type.
        /// </summary>
        public class TitleAttribute : System.TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(CustomAccessPointManagerAPITitle)) { }
        }

        public class DescriptionAttribute : System.DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(CustomAccessPointManagerAPIDescription)) { }
        }

        #endregion
        #region API Interface Definition

        [ApiCommands]
        public new abstract class Commands : AccessPointManagerBaseAPI.Commands
        {
            [ApiArgument(typeof(AccessPointModelsListArguments), true)]
            [ApiReturn(typeof(AccessPointModelsListResponse))]
            [Title]
            [Description]
            public const string AccessPointModelsList = "access_point_models_list";

            [ApiArgument(typeof(AccessPointModelsGetArguments), false)]
            [ApiReturn(typeof(AccessPointModelsGetResponse))]
            [Title]
            [Description]
            public const string AccessPointModelsGet = "access_point_models_get";

            [ApiArgument(typeof(AccessPointsRegisterArguments), false)]
            [ApiReturn(typeof(AccessPointsRegisterResponse))]
            [Title]
            [Description]
            public const string AccessPointsRegister = "access_points_register";
        }

        /// <summary>
        /// Adds no events beyond those inherited from the base API's Events class.
        /// </summary>
        [ApiEvents]
        public new abstract class Events : AccessPointManagerBaseAPI.Events
        {

        }

        #endregion
    }

    #endregion
}
