namespace dralaria.driver.suprema.module.api
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Anonymous
    {
        [System.Runtime.Serialization.EnumMember(Value = @"fp")]
        Fp = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"face")]
        Face = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"card")]
        Card = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body69Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"name:true")]
        NameTrue = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"name:false")]
        NameFalse = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"description:true")]
        DescriptionTrue = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"description:false")]
        DescriptionFalse = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body70Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"name:true")]
        NameTrue = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"name:false")]
        NameFalse = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"user_id:true")]
        User_idTrue = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"user_id:false")]
        User_idFalse = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"depth:false")]
        DepthFalse = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"depth:true")]
        DepthTrue = 5,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body71Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"depth:false")]
        DepthFalse = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"depth:true")]
        DepthTrue = 1,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body72Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"name:true")]
        NameTrue = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"name:false")]
        NameFalse = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"id:true")]
        IdTrue = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"id:false")]
        IdFalse = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"device_type_id.name:false")]
        Device_type_id_nameFalse = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"device_type_id.name:true")]
        Device_type_id_nameTrue = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"lan.ip:true")]
        Lan_ipTrue = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"lan.ip:false")]
        Lan_ipFalse = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"status:false")]
        StatusFalse = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"status:true")]
        StatusTrue = 9,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body73Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"depth:true")]
        DepthTrue = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"depth:false")]
        DepthFalse = 1,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body74Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"door_group_id.name:false")]
        Door_group_id_nameFalse = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"door_group_id.name:true")]
        Door_group_id_nameTrue = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"name:false")]
        NameFalse = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"name:true")]
        NameTrue = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"entry_device_id:true")]
        Entry_device_idTrue = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"entry_device_id:false")]
        Entry_device_idFalse = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"exit_device_id:false")]
        Exit_device_idFalse = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"exit_device_id:true")]
        Exit_device_idTrue = 7,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body75Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"depth:false")]
        DepthFalse = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"depth:true")]
        DepthTrue = 1,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body76Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"name:false")]
        NameFalse = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"name:true")]
        NameTrue = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"elevator_group_id:false")]
        Elevator_group_idFalse = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"elevator_group_id:true")]
        Elevator_group_idTrue = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body79Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"depth:false")]
        DepthFalse = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"depth:true")]
        DepthTrue = 1,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum Body80Order_by
    {
        [System.Runtime.Serialization.EnumMember(Value = @"name:true")]
        NameTrue = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"name:false")]
        NameFalse = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"user_id:true")]
        User_idTrue = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"user_id:false")]
        User_idFalse = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"email:false")]
        EmailFalse = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"email:true")]
        EmailTrue = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"user_group_id.name:false")]
        User_group_id_nameFalse = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"user_group_id.name:true")]
        User_group_id_nameTrue = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"fingerprint_template_count:false")]
        Fingerprint_template_countFalse = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"fingerprint_template_count:true")]
        Fingerprint_template_countTrue = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"face_count:false")]
        Face_countFalse = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"face_count:true")]
        Face_countTrue = 11,

        [System.Runtime.Serialization.EnumMember(Value = @"card_count:false")]
        Card_countFalse = 12,

        [System.Runtime.Serialization.EnumMember(Value = @"card_count:true")]
        Card_countTrue = 13,

        [System.Runtime.Serialization.EnumMember(Value = @"disabled:false")]
        DisabledFalse = 14,

        [System.Runtime.Serialization.EnumMember(Value = @"disabled:true")]
        DisabledTrue = 15,
    }
}

#pragma warning restore  1591
#pragma warning restore  1573
#pragma warning restore  472
#pragma warning restore  114
#pragma warning restore  108
