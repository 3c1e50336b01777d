/*
 * Builds a UI schema specification in code through a fluent chain of Add calls instead of reading
 * a type's attributes. Each Add turns its parameters into a schema item stored under Properties by
 * field name, and the attribute from UIControlGet fills in control-specific details. StartGroup
 * records a group in the specification's metadata and returns a child builder that shares the same
 * specification but stamps the group name on each control. EndGroup returns to the parent builder.
 * Build returns the shared specification object itself, so further Add calls on any builder in the
 * chain keep changing what was returned.
 */
using System.Collections.Generic;
using System.Json.Serialization;
using Newtonsoft.Json.Linq;
using Brivimex.UISchema.Attributes;
using Brivimex.UISchema.Builder.Parameters;

namespace Brivimex.UISchema.Builder
{
    public class UISchemaBuilder
    {
        /// <summary>
        /// _groupName and _schemaBuilder are set only on builders made by StartGroup; on the root
        /// both are null, so root fields get no group and EndGroup on the root returns null.
        /// </summary>
        private readonly string _groupName;
        private readonly UISchemaBuilder _schemaBuilder;
        
        /// <summary>
        /// One object shared by the root builder and every group builder created from it; all Add
        /// calls write into it.
        /// </summary>
        private readonly UISchemaSpecification _uiSchemaSpecification;

        public UISchemaBuilder() : this(new UISchemaSpecification())
        {
        }

        private UISchemaBuilder(UISchemaSpecification schemaSpecification)
        {
            _uiSchemaSpecification = schemaSpecification;
        }

        private UISchemaBuilder(string groupName, UISchemaBuilder schemaBuilder, UISchemaSpecification specification) :
            this(specification)
        {
            _groupName = groupName;
            _schemaBuilder = schemaBuilder;
        }


        /// <summary>
        /// Groups are appended in call order, and a repeated name adds a second entry. Called on a
        /// group builder, it nests only the builder chain: the new group still goes into the same
        /// flat Groups list.
        /// </summary>
        public UISchemaBuilder StartGroup(string name, UIBlockType blockType = UIBlockType.Undefined)
        {
            _uiSchemaSpecification.BrivimexMetadata ??= new UISchemaBrivimexMetadata();
            _uiSchemaSpecification.BrivimexMetadata.Groups ??= new List<UISchemaGroup>();
            
            _uiSchemaSpecification.BrivimexMetadata
                .Groups
                    .Add(new UISchemaGroup(name, blockType));

            return new UISchemaBuilder(name, this, _uiSchemaSpecification);
        }

        /// <summary>
        /// Returns the builder whose StartGroup created this one, or null when called on the root.
        /// </summary>
        public UISchemaBuilder EndGroup() => _schemaBuilder;

        public UISchemaSpecification Build() => _uiSchemaSpecification;

        /// <summary>
        /// The typed Add methods only fix the parameter type and forward to Add; the autocomplete
        /// ones differ solely in the attribute type that UIControlGet instantiates.
        /// </summary>
        public UISchemaBuilder AddText(UISchemaTextParameters parameters) => Add(parameters);
        public UISchemaBuilder AddTextLine(UISchemaTextLineParameters parameters) => Add(parameters);
        public UISchemaBuilder AddTextArea(UISchemaTextAreaParameters parameters) => Add(parameters);
        public UISchemaBuilder AddStringArray(UISchemaStringArrayParameters parameters) => Add(parameters);
        public UISchemaBuilder AddCatalog(UISchemaCatalogParameters parameters) => Add(parameters);
        public UISchemaBuilder AddCatalogEditor(UISchemaCatalogEditorParameters parameters) => Add(parameters);
        public UISchemaBuilder AddBoolean(UISchemaBooleanParameters parameters) => Add(parameters);
        public UISchemaBuilder AddDate(UISchemaDateParameters parameters) => Add(parameters);
        public UISchemaBuilder AddDateTime(UISchemaDateTimeParameters parameters) => Add(parameters);
        public UISchemaBuilder AddRangeDateTime(UISchemaRangeDateTimeParameters parameters) => Add(parameters);
        public UISchemaBuilder AddNumber(UISchemaNumberParameters parameters) => Add(parameters);
        public UISchemaBuilder AddEmail(UISchemaEmailParameters parameters) => Add(parameters);
        public UISchemaBuilder AddPhoneNumber(UISchemaPhoneNumberParameters parameters) => Add(parameters);
        public UISchemaBuilder AddAccessGroups(UISchemaAutocompleteParameters<UIControlAccessGroupsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddAccessSchedules(UISchemaAutocompleteParameters<UIControlAccessSchedulesAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddDepartments(UISchemaAutocompleteParameters<UIControlDepartmentsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddDepartmentsTree(UISchemaAutocompleteParameters<UIControlDepartmentsTreeAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddEmployees(UISchemaAutocompleteParameters<UIControlEmployeesAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddEvents(UISchemaAutocompleteParameters<UIControlEventsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddIdentifiers(UISchemaAutocompleteParameters<UIControlIdentifiersAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddNodes(UISchemaAutocompleteParameters<UIControlNodesAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddOperators(UISchemaAutocompleteParameters<UIControlOperatorsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddOperatorsGroups(UISchemaAutocompleteParameters<UIControlOperatorsGroupsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddReportDefinitions(UISchemaAutocompleteParameters<UIControlReportDefinitionAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddSubjects(UISchemaAutocompleteParameters<UIControlSubjectsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddTasks(UISchemaAutocompleteParameters<UIControlTasksAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddTerritories(UISchemaAutocompleteParameters<UIControlTerritoriesAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddTerritoriesGroups(UISchemaAutocompleteParameters<UIControlTerritoriesGroupsTreeAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddVehicles(UISchemaAutocompleteParameters<UIControlVehiclesAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddVisitors(UISchemaAutocompleteParameters<UIControlVisitorsAttribute> parameters) => Add(parameters);
        public UISchemaBuilder AddWorkSchedules(UISchemaAutocompleteParameters<UIControlWorktimeScheduleAttribute> parameters) => Add(parameters);

        /// <summary>
        /// Returns this builder for chaining; inside a group that is the group builder, so EndGroup
        /// is needed to continue at the parent level.
        /// </summary>
        private UISchemaBuilder Add(UISchemaParameters parameters)
        {
            CreateUISchemaItem(parameters.Name, parameters.Title, parameters.IsRequired, parameters.IsReadOnly, parameters.IsMultiple, parameters.DefaultValue, parameters.UIControlGet());
            
            return this;
        }

        /// <summary>
        /// Builds one item and registers it: fieldName becomes the Properties key, and "#/" plus
        /// fieldName becomes the item Id.
        /// </summary>
        private void CreateUISchemaItem(string fieldName, string fieldTitle, bool? isRequired, bool? isReadonly, bool? isMultiple, OptionalValue<object> defaultValue, UIControlAttribute schemaControl)
        {
            var schemaItem = new UISchemaItem
            {
                Id = "#/" + fieldName,
                Title = fieldTitle
            };
            
            // HasValue separates an unset default from an explicit null. An explicit null is still
            // assigned, and the null-conditional call makes it a null Default; an unset default
            // leaves Default untouched.
            if (defaultValue.HasValue)
                schemaItem.Default = defaultValue.Value?.ToJson();
            
            // Flags reach the attribute only when set, so a null keeps the value the attribute was
            // created with.
            if (isReadonly.HasValue) schemaControl.IsReadonly = isReadonly;

            if (_groupName is not null)
                schemaControl.Group = _groupName;

            if (isMultiple.HasValue) schemaControl.IsMultiple = isMultiple;

            // Metadata and its component properties must exist before the clearable flag is added
            // below.
            schemaItem.BrivimexMetadata ??= new UISchemaBrivimexMetadata();
            schemaItem.BrivimexMetadata.ComponentProperties ??= new JObject();

            // Example: IsRequired true adds the name to Required and sets clearable false; false
            // sets clearable true without touching Required; null also sets clearable true.
            if (isRequired.HasValue)
            {
                if(isRequired == true)
                {
                    // Required starts as an empty list in UISchemaItem, so this only creates one
                    // if it was set to null.
                    _uiSchemaSpecification.Required ??= new();
                    _uiSchemaSpecification.Required.Add(fieldName);
                }

                schemaItem.BrivimexMetadata.ComponentProperties.Add("clearable", !isRequired.Value);
            }
            else schemaItem.BrivimexMetadata.ComponentProperties.Add("clearable", true);
            
            
            // FillSchema runs after clearable is set and gets no property or culture, so the
            // attribute works only from its own settings. The access-groups attribute, for one,
            // keeps the existing metadata through ??= and adds its input type to it.
            schemaControl.FillSchema(schemaItem,null,null);
            
            // The indexer replaces any earlier item registered under the same field name.
            _uiSchemaSpecification.Properties[fieldName] = schemaItem;
        }
    }
}
