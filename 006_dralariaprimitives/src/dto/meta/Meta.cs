using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.primitives.dto.meta {
    /// <summary>
    /// This record is used to store information about a device.
    /// It contains the firmware, brand, model, culture and root unit of the device.
    /// </summary>
    public record MetaDevice {
        /// <summary>
        /// Represents the firmware of the device.
        /// </summary>
        /// <value>The firmware string.</value>
        public string Firmware { get; init; } = "";

        /// <summary>
        /// Represents the brand of the device.
        /// </summary>
        public string Brand { get; init; } = "";

        /// <summary>
        /// Represents the model of the device.
        /// </summary>
        public string Model { get; init; } = "";

        /// <summary>
        /// Represents the culture of the device.
        /// </summary>
        public string[] Culture { get; init; } = [];

        /// <summary>
        /// The root unit of the meta device.
        /// </summary>
        /// <value>
        /// The root unit.
        /// </value>
        public Unit Root { get; init; } = new();

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaDevice"/> class.
        /// </summary>
        public MetaDevice() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaDevice"/> class with the specified parameters.
        /// </summary>
        /// <param name="firmware">The firmware of the device.</param>
        /// <param name="brand">The brand of the device.</param>
        /// <param name="model">The model of the device.</param>
        /// <param name="culture">The culture of the device.</param>
        /// <param name="root">The root unit of the device.</param>
        public MetaDevice(string firmware, string brand, string model, string[] culture, Unit root) {
            // No argument is checked, so a null here replaces the empty default. The Culture array
            // is kept by reference, so later changes to the caller's array show through this
            // record.
            Firmware = firmware;
            Brand = brand;
            Model = model;
            Culture = culture;
            Root = root;
        }
    }

    /// <summary>
    /// This struct defines a parameter group containing nested units and free parameters
    /// </summary>
    public readonly record struct GroupParam {
        /// <summary>The unique Id for unit</summary>
        public string Id { get; init; } = "";

        /// <summary>The Name of unit</summary>
        public string Name { get; init; } = "";

        /// <summary>The Description for unit</summary>
        public string Description { get; init; } = "";

        /// <summary>The array containing <see cref="Param"/> for unit</summary>
        public Param[] ValueProperties { get; init; } = [];

        /// <summary>The array containing subgroup of unit</summary>
        public GroupParam[] SubGroup { get; init; } = [];

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupParam"/> struct.
        /// </summary>
        public GroupParam() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupParam"/> struct with the specified parameters.
        /// </summary>
        /// <param name="id">The unique Id for unit</param>
        /// <param name="name">The Name of unit</param>
        /// <param name="description">The Description for unit</param>
        /// <param name="valueProperties">The array containing <see cref="Param"/> for unit</param>
        /// <param name="subGroup">The array containing subgroup of unit</param>
        public GroupParam(string id, string name, string description, Param[] valueProperties, GroupParam[] subGroup) {
            // The same holds here. default(GroupParam) and array slots keep null strings and a
            // null SubGroup, so code walking the tree cannot count on the empty defaults.
            Id = id;
            Name = name;
            Description = description;
            // Record equality compares arrays by reference, so two groups holding equal parameters
            // in different array instances are not equal.
            ValueProperties = valueProperties;
            // A struct cannot contain itself directly, so nesting goes through this array. An
            // empty SubGroup is where a walk of the tree stops.
            SubGroup = subGroup;
        }
    }

    /// <summary>
    /// Represents an empty data structure.
    /// </summary>
    public readonly record struct Empty;

    /// <summary>
    /// Represents a unique constraint for a parameter.
    /// </summary>
    public readonly record struct Unique {
        /// <summary>Indicates whether the unique constraint is enabled.</summary>
        public bool IsEnabled { get; init; } = false;

        /// <summary>Specifies the type of unique constraint.</summary>
        public string InternalType { get; init; } = "";

        /// <summary>Contains the properties of the constrained values.</summary>
        public string[] ValueProperties { get; init; } = [];

        /// <summary>
        /// Initializes a new instance of the <see cref="Unique"/> struct.
        /// </summary>
        public Unique() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Unique"/> struct with the specified parameters.
        /// </summary>
        /// <param name="isEnabled">Indicates whether the unique constraint is enabled.</param>
        /// <param name="internalType">Specifies the type of unique constraint.</param>
        /// <param name="valueProperties">Contains the properties of the constrained values.</param>
        public Unique(bool isEnabled, string internalType, string[] valueProperties) {
            IsEnabled = isEnabled;
            InternalType = internalType;
            // The array is stored as given, not copied, and record equality compares it by
            // reference.
            ValueProperties = valueProperties;
        }
    }

    /// <summary>
    /// Represents a parameter definition structure for system components.
    /// Contains all necessary metadata for parameter configuration, validation, and UI presentation.
    /// </summary>
    public readonly record struct Param {
        /// <summary>The unique identifier for the parameter.</summary>
        public string Id { get; init; } = "";

        /// <summary>The human-readable name of the parameter.</summary>
        public string Name { get; init; } = "";

        /// <summary>The current value of the parameter.</summary>
        public dynamic Value { get; init; } = new Empty();

        /// <summary>The default value when the parameter is not explicitly set.</summary>
        public dynamic DefaultValue { get; init; } = new Empty();

        /// <summary>A detailed description of the parameter's purpose and usage.</summary>
        public string Description { get; init; } = "";

        /// <summary>The data type of the parameter (CLR type or custom type).</summary>
        public string Type { get; init; } = "string";

        /// <summary>The organizational category this parameter belongs to.</summary>
        public string Category { get; init; } = "";

        /// <summary>Indicates whether this is an internal parameter not exposed to users.</summary>
        public bool Internal { get; init; } = false;

        /// <summary>Indicates whether the parameter is read-only and cannot be modified.</summary>
        public bool Readonly { get; init; } = false;

        /// <summary>
        /// Unique constraint configuration ensuring parameter values are unique within a specified scope.
        /// </summary>
        public Unique UniqueConstraint { get; init; } = new();

        /// <summary>
        /// Collection of sub-parameters that define the structure and constraints of this parameter.
        /// Used for hierarchical parameter groups and complex parameter configurations.
        /// </summary>
        public Param[] ValuePropertiesGroup { get; init; } = null;

        /// <summary>
        /// Applies only to numeric types. Defines the minimum and maximum acceptable values.
        /// </summary>
        public RangeConstraint? RangeConstraint { get; init; } = null;

        /// <summary>
        /// Defines acceptable values from a predefined set of enumerated constants.
        /// </summary>
        public EnumerationConstraint? EnumConstraint { get; init; } = null;

        /// <summary>
        /// Represents a reference to a single entity or resource by its unique identifier.
        /// </summary>
        public SingleReferenceConstraint? SingleReference { get; init; } = null;

        /// <summary>
        /// Represents references to multiple entities or resources by their unique identifiers.
        /// </summary>
        public MultipleReferenceConstraint? MultipleReference { get; init; } = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="Param"/> struct.
        /// </summary>
        public Param() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Param"/> struct with the specified parameters.
        /// </summary>
        /// <param name="id">The unique identifier for the parameter.</param>
        /// <param name="name">The human-readable name of the parameter.</param>
        /// <param name="value">The current value of the parameter.</param>
        /// <param name="defaultValue">The default value when the parameter is not explicitly set.</param>
        /// <param name="description">A detailed description of the parameter's purpose and usage.</param>
        /// <param name="type">The data type of the parameter (CLR type or custom type).</param>
        /// <param name="category">The organizational category this parameter belongs to.</param>
        /// <param name="internal">Indicates whether this is an internal parameter not exposed to users.</param>
        /// <param name="readonly">Indicates whether the parameter is read-only and cannot be modified.</param>
        /// <param name="unique">Unique constraint configuration.</param>
        /// <param name="valuePropertiesGroup">Collection of sub-parameters of this parameter.</param>
        /// <param name="rangeConstraint">The minimum and maximum acceptable values.</param>
        /// <param name="enumConstraint">The acceptable enumerated values.</param>
        /// <param name="singleReference">A reference to a single entity or resource.</param>
        /// <param name="multipleReference">References to multiple entities or resources.</param>
        public Param(
            string id,
            string name,
            dynamic value,
            dynamic defaultValue,
            string description,
            string type,
            string category,
            bool @internal,
            bool @readonly,
            Unique unique,
            Param[] valuePropertiesGroup,
            RangeConstraint? rangeConstraint,
            EnumerationConstraint? enumConstraint,
            SingleReferenceConstraint? singleReference,
            MultipleReferenceConstraint? multipleReference
        ) {
            // Struct initializers run only through a constructor call, so default(Param) and the
            // slots of a new Param[n] skip them all: Type is null rather than "string", and Value
            // and DefaultValue are null rather than an Empty.
            Id = id;
            Name = name;
            // Empty marks a value that was never set, so a null passed here is a distinct,
            // explicit value. When System.Text.Json fills a dynamic member it holds a JsonElement,
            // not the original CLR value.
            Value = value;
            DefaultValue = defaultValue;
            Description = description;
            Type = type;
            Category = category;
            // The @ prefixes are needed because internal and readonly are C# keywords.
            Internal = @internal;
            Readonly = @readonly;
            // The parameter named unique fills UniqueConstraint.
            UniqueConstraint = unique;
            // The parameterless constructor also leaves this null, unlike the other array members,
            // so readers of this member must accept a null group.
            ValuePropertiesGroup = valuePropertiesGroup;
            // The this. prefix points at the property rather than the type of the same name.
            this.RangeConstraint = rangeConstraint;
            EnumConstraint = enumConstraint;
            SingleReference = singleReference;
            MultipleReference = multipleReference;
        }
    }

    /// <summary>
    /// Represents an enumeration constraint for a parameter, defining allowed values and the default selection.
    /// </summary>
    public readonly record struct EnumerationConstraint {
        /// <summary>An array of enumeration options available for selection.</summary>
        public EnumerationItem[] Items { get; init; } = [];

        /// <summary>The default value that will be applied if no explicit value is set for the parameter.</summary>
        public dynamic Default { get; init; } = new { };

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationConstraint"/> struct.
        /// </summary>
        public EnumerationConstraint() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationConstraint"/> struct with the specified parameters.
        /// </summary>
        /// <param name="items">An array of enumeration options available for selection.</param>
        /// <param name="default">The default value that will be applied if no explicit value is set for the parameter.</param>
        public EnumerationConstraint(EnumerationItem[] items, dynamic @default) {
            // This unset default is an empty anonymous object, not an Empty, so a test for an
            // unset Param value will not match an unset enumeration default.
            Items = items;
            Default = @default;
        }
    }

    /// <summary>
    /// Represents an item in an enumeration constraint with a name and value.
    /// </summary>
    public readonly record struct EnumerationItem {
        /// <summary>The name of the enumeration item.</summary>
        public string Name { get; init; } = "";

        /// <summary>The value of the enumeration item.</summary>
        public dynamic Value { get; init; } = new { };

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationItem"/> struct.
        /// </summary>
        public EnumerationItem() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationItem"/> struct with the specified parameters.
        /// </summary>
        /// <param name="name">The name of the enumeration item.</param>
        /// <param name="value">The value of the enumeration item.</param>
        public EnumerationItem(string name, dynamic value) {
            // Value is dynamic, so items in one constraint may hold different runtime types, and
            // nothing here ties them to the owning Param's Type.
            Name = name;
            Value = value;
        }
    }
}
