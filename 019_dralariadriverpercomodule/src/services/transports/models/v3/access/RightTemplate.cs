namespace dralaria.driver.perco.module.services.transports.models.v3.access;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;


/// <summary>
/// RightTemplate
/// {
///  number: <index right template>
///  date_begin: <date>
///  date_end: <date>
///  access_identify: <marker of the access identifier>
///  guard_identify: <marker of the identifier guard>
///  confirm_identify: <marker of the identifier identification>
///  guard_rights: <exclude>, <exempt>
///  time_criteria: <coding time schedules for which it is valid unlocking>
///  time_criteria_number: <index of the temporary criterion>
///  confirm_groupe_number: <index of the group of identifiers>
///  confirm_1: <index confirm number>
///  confirm_2: <index confirm number>
///  confirm_type: <type Slave reader or REX confirmation>
///  antipass: <anti-passback type>
///  verify_soft: <check on software level>
///  verify_extdev: <check on external revaila level>
///  verify_rc: <check at the controller level>
///  verify_soft_time_criteria_number: <time criterion number for software verification>
///  verify_extdev_time_criteria_number: <time criterion number for checking external device>
///  verify_rc_time_criteria_number: <time criterion number for controller verification>
///  lock: <block>
/// }
/// </summary>
public struct RightTemplate : IEquatable<RightTemplate>
{
    /// <summary>
    /// These integer fields default to 0 in default(RightTemplate) or when a JSON key is missing,
    /// not to the -1 "not used" value the property docs describe. Callers that mean "not used" must
    /// set -1 explicitly.
    /// </summary>
    private int number,
        dateBegin,
        dateEnd,
        verifyExtdevTimeCriteriaNumber,
        timeCriteriaNumber,
        confirmGroupeNumber,
        verifySoftTimeCriteriaNumber,
        verifyRcTimeCriteriaNumber,
        confirm1,
        confirm2;
    /// <summary>
    /// These string fields start as null in a default instance. Null and an empty string compare
    /// unequal in Equals and give different hash codes, so keep them consistent when building
    /// templates to compare.
    /// </summary>
    private string accessIdentify,
            verifyExtdev,
            guardIdentify,
            confirmIdentify,
            guardRights,
            timeCriteria,
            confirmType,
            antipass,
            verifySoft,
            verifyRc,
            @lock;

    /// <param name="Number">index Handbook «Users» in the controller (1…32767)</param>
    /// <param name="DateBegin"> date start of action </param>
    /// <param name="DateEnd"> Date of the end of validity </param>
    /// <param name="AccessIdentify"> marking the predetermined type of access 
    /// identifier from the directory «Types of identifiers for
    /// access control »</param>
    /// <param name="GuardIdentify"> marking the predetermined protection identifier 
    /// type from the «the types of guard identifiers in access control
    /// </param>
    /// <param name="ConfirmIdentify"> marking the predetermined type 
    /// of identification identifiers 
    /// from the list of «identifier types»</param>
    /// <param name="GuardRights"> exempt from protection (by default: «0» 
    /// — apply the protection mode specified 
    /// for the access point) </param>
    /// <param name="TimeCriteria"> Encoding of temporary schedules for the system «KAD» by 
    /// value: «10101010101010101010×108»»</param>
    /// <param name="TimeCriteriaNumber"> index of the time criterion (time chart)
    /// specified in the directory «Time schedules» for the system 
    /// «KAD». The default value is -1
    /// (not used)</param>
    /// <param name="ConfirmGroupeNumber"> confirm the index of the identifier 
    /// group in the directory «Identifier Groups» 
    /// is specified in the «Users-identifiers» directory, saved in the 
    /// controller.
    /// possible values: «1… 100» — use groups 1… 100, 
    /// «-1» (by default) — Do not use the group</param>
    /// <param name="Confirm1"> <para> confirmation
    /// index of another identifier, which must be presented before this
    /// </para> 
    /// can be checked <para>
    /// checked for confirmation is the identifier in the directory
    /// «Users» located in the controller. It is checked for
    /// absence of this identifier in the controller, significance.
    /// for the user can be specified in the dialog
    /// properties «Access Control Device». By default -l — not
    /// used.
    /// </para></param>
    /// <param name="Confirm2"> <para> confirm
    /// the index of another confirmation identifier using which this
    /// another verification identifier can be obtained. Validation
    /// the confirmation identifier is performed in the directory
    /// the «Users» controller is located. Checked for
    /// the presence of the confirmation identifier in the controller,
    /// and the value for the user can be specified in the dialog box
    /// «Access Control Device Properties». By default
    /// -1 — it is not used. </para></param>
    /// <param name="ConfirmType"> type of confirmation: </param>
    /// <param name="Antipass"> type of anti-passback (for this 
    /// user): </param>
    /// <param name="VerifySoft"> Use of qualifiers
    /// from the «Requirements» column in the «Requirement
    /// options» are used at the software level
    /// (software). Possible values: 7-6=Reserved. 5=R3, 4=R2,
    /// 3=RI, 2=C3, 1=C2, 0=C1, null=not used</param>
    /// <param name="VerifyExtdev"> use of qualifiers
    /// from the «Requirements» column in the «Requirement parameters
    /// » are used for digital
    /// access control devices (controllers and
    /// digital control panels). Possible values:
    /// 7-6=Reserved. 5=R3, 4=R2, 3=R1, 2=C3, 1=C2, 0=C1, null=not
    /// used</param>
    /// <param name="VerifyRc"> use of qualifiers
    /// from the «Requirements» column in the «Requirement
    /// options» are used at the controller level.
    /// Possible values: 7-4 = reserved. 3=RI, 2=C3,
    /// 1=C2, 0=C1, null=do not use</param>
    /// <param name="VerifySoftTimeCriteriaNumber"> index of the criterion
    /// time (time chart) for checking «Right» for the
    /// software (software) level, specified in the «Time Schedules»
    /// directory for the «KAD» system. The default value is -1
    /// (not used).</param>
    /// <param name="VerifyExtdevTimeCriteriaNumber"> index of the time criterion (time
    /// chart) for checking the «Right» option for the level
    /// of digital access control devices (controllers and
    /// digital control panels), specified in the directory
    /// «Time schedules» for the system «KAD». The default value is
    /// -1 (not used).</param>
    /// <param name="VerifyRcTimeCriteriaNumber"> index of the time criterion
    /// (time chart) for checking the «Right» option for the
    /// controller level, is specified in the «Time Schedules»
    /// directory for the «KAD». The default value is -1 (not
    /// used).</param>
    /// <param name="Lock"> access token: specified in the
    /// directory «Users» of the controller. By default - «»;</param>

    /// <summary>
    /// Right template structure
    /// </summary>
    public RightTemplate(int Number, int DateBegin, int DateEnd, string AccessIdentify, string GuardIdentify, string ConfirmIdentify, string GuardRights, string TimeCriteria, int TimeCriteriaNumber, int ConfirmGroupeNumber, int Confirm1, int Confirm2, string ConfirmType, string Antipass, string VerifySoft, string VerifyExtdev, string VerifyRc, int VerifySoftTimeCriteriaNumber, int VerifyExtdevTimeCriteriaNumber, int VerifyRcTimeCriteriaNumber, string Lock)
    {
        // Each parameter goes straight into its field with no range or null check. Limits such as
        // 1…32767 for Number or 1…100 for ConfirmGroupeNumber are not enforced here, so
        // out-of-range values reach the controller unchanged.
        number = Number;
        dateBegin = DateBegin;
        dateEnd = DateEnd;
        accessIdentify = AccessIdentify;
        guardIdentify = GuardIdentify;
        confirmIdentify = ConfirmIdentify;
        guardRights = GuardRights;
        timeCriteria = TimeCriteria;
        timeCriteriaNumber = TimeCriteriaNumber;
        confirmGroupeNumber = ConfirmGroupeNumber;
        confirm1 = Confirm1;
        confirm2 = Confirm2;
        confirmType = ConfirmType;
        antipass = Antipass;
        verifySoft = VerifySoft;
        verifyExtdev = VerifyExtdev;
        verifyRc = VerifyRc;
        verifySoftTimeCriteriaNumber = VerifySoftTimeCriteriaNumber;
        verifyExtdevTimeCriteriaNumber = VerifyExtdevTimeCriteriaNumber;
        verifyRcTimeCriteriaNumber = VerifyRcTimeCriteriaNumber;
        @lock = Lock;
    }

    /// <summary>index Handbook «Users» in the controller (1…32767)</summary>
    [JsonPropertyName("number")]
    public int Number { readonly get => number; set => number = value; }

    /// <summary>date start of action</summary>
    [JsonPropertyName("date_begin")]
    public int DateBegin { readonly get => dateBegin; set => dateBegin = value; }

    /// <summary>Date of the end of validity</summary>
    [JsonPropertyName("date_end")]
    public int DateEnd { readonly get => dateEnd; set => dateEnd = value; }

    /// <summary>marking the predetermined type of access 
    /// identifier from the directory «Types of identifiers for
    /// access control»</summary>
    [JsonPropertyName("access_identify")]
    public string AccessIdentify { readonly get => accessIdentify; set => accessIdentify = value; }

    /// <summary>marking the predetermined protection identifier 
    /// type from the «the types of guard identifiers in access control»
    /// </summary>
    [JsonPropertyName("guard_identify")]
    public string GuardIdentify { readonly get => guardIdentify; set => guardIdentify = value; }

    /// <summary>marking the predetermined type 
    /// of identification identifiers 
    /// from the list of «identifier types»</summary>
    [JsonPropertyName("confirm_identify")]
    public string ConfirmIdentify { readonly get => confirmIdentify; set => confirmIdentify = value; }

    /// <summary>exempt from protection (by default: «0» 
    /// — apply the protection mode specified 
    /// for the access point) </summary>
    [JsonPropertyName("guard_rights")]
    public string GuardRights { readonly get => guardRights; set => guardRights = value; }

    /// <summary>Encoding of temporary schedules for the system «KAD» by 
    /// value: «10101010101010101010×108»»</summary>
    [JsonPropertyName("time_criteria")]
    public string TimeCriteria { readonly get => timeCriteria; set => timeCriteria = value; }

    /// <summary>index of the time criterion (time chart)
    /// specified in the directory «Time schedules» for the system 
    /// «KAD». The default value is -1
    /// (not used)</summary>
    [JsonPropertyName("time_criteria_number")]
    public int TimeCriteriaNumber { readonly get => timeCriteriaNumber; set => timeCriteriaNumber = value; }

    /// <summary>confirm the index of the identifier 
    /// group in the directory «Identifier Groups» 
    /// is specified in the «Users-identifiers» directory, saved in the 
    /// controller.
    /// possible values: «1… 100» — use groups 1… 100, 
    /// «-1» (by default) — Do not use the group</summary>
    [JsonPropertyName("confirm_groupe_number")]
    public int ConfirmGroupeNumber { readonly get => confirmGroupeNumber; set => confirmGroupeNumber = value; }

    /// <summary><para> confirmation
    /// index of another identifier, which must be presented before this
    /// </para> 
    /// can be checked <para>
    /// checked for confirmation is the identifier in the directory
    /// «Users» located in the controller. It is checked for
    /// absence of this identifier in the controller, significance.
    /// for the user can be specified in the dialog
    /// properties «Access Control Device». By default -l — not
    /// used.
    /// </para></summary>
    [JsonPropertyName("confirm_1")]
    public int Confirm1 { readonly get => confirm1; set => confirm1 = value; }

    /// <summary><para> confirm
    /// the index of another confirmation identifier using which this
    /// another verification identifier can be obtained. Validation
    /// the confirmation identifier is performed in the directory
    /// the «Users» controller is located. Checked for
    /// the presence of the confirmation identifier in the controller,
    /// and the value for the user can be specified in the dialog box
    /// «Access Control Device Properties». By default
    /// -1 — it is not used. </para></summary>
    [JsonPropertyName("confirm_2")]
    public int Confirm2 { readonly get => confirm2; set => confirm2 = value; }

    /// <summary>type of confirmation: </summary>
    [JsonPropertyName("confirm_type")]
    public string ConfirmType { readonly get => confirmType; set => confirmType = value; }

    /// <summary>type of anti-passback (for this 
    /// user): </summary>
    [JsonPropertyName("antipass")]
    public string Antipass { readonly get => antipass; set => antipass = value; }

    /// <summary>Use of qualifiers
    /// from the «Requirements» column in the «Requirement
    /// options» are used at the software level
    /// (software). Possible values: 7-6=Reserved. 5=R3, 4=R2,
    /// 3=RI, 2=C3, 1=C2, 0=C1, null=not used</summary>
    [JsonPropertyName("verify_soft")]
    public string VerifySoft { readonly get => verifySoft; set => verifySoft = value; }

    /// <summary>use of qualifiers
    /// from the «Requirements» column in the «Requirement parameters
    /// » are used for digital
    /// access control devices (controllers and
    /// digital control panels). Possible values:
    /// 7-6=Reserved. 5=R3, 4=R2, 3=R1, 2=C3, 1=C2, 0=C1, null=not
    /// used</summary>
    [JsonPropertyName("verify_extdev")]
    public string VerifyExtdev { readonly get => verifyExtdev; set => verifyExtdev = value; }

    /// <summary>use of qualifiers
    /// from the «Requirements» column in the «Requirement
    /// options» are used at the controller level.
    /// Possible values: 7-4 = reserved. 3=RI, 2=C3,
    /// 1=C2, 0=C1, null=do not use</summary>
    [JsonPropertyName("verify_rc")]
    public string VerifyRc { readonly get => verifyRc; set => verifyRc = value; }

    /// <summary>index of the criterion
    /// time (time chart) for checking «Right» for the
    /// software (software) level, specified in the «Time Schedules»
    /// directory for the «KAD» system. The default value is -1
    /// (not used).</summary>
    [JsonPropertyName("verify_soft_time_criteria_number")]
    public int VerifySoftTimeCriteriaNumber { readonly get => verifySoftTimeCriteriaNumber; set => verifySoftTimeCriteriaNumber = value; }

    /// <summary>index of the time criterion (time
    /// chart) for checking the «Right» option for the level
    /// of digital access control devices (controllers and
    /// digital control panels), specified in the directory
    /// «Time schedules» for the system «KAD». The default value is
    /// -1 (not used).</summary>
    [JsonPropertyName("verify_extdev_time_criteria_number")]
    public int VerifyExtdevTimeCriteriaNumber { readonly get => verifyExtdevTimeCriteriaNumber; set => verifyExtdevTimeCriteriaNumber = value; }

    /// <summary>index of the time criterion
    /// (time chart) for checking the «Right» option for the
    /// controller level, is specified in the «Time Schedules»
    /// directory for the «KAD». The default value is -1 (not
    /// used).</summary>
    [JsonPropertyName("verify_rc_time_criteria_number")]
    public int VerifyRcTimeCriteriaNumber { readonly get => verifyRcTimeCriteriaNumber; set => verifyRcTimeCriteriaNumber = value; }

    /// <summary>access token: specified in the
    /// directory «Users» of the controller. By default - «»;</summary>
    [JsonPropertyName("lock")]
    public string Lock { readonly get => @lock; set => @lock = value; }

    /// <summary>
    /// Generates a string representation of the right template.
    /// </summary>
    /// <returns>A string representation of the right template.</returns>
    public readonly override string ToString()
    {
        // Output has the form "RightTemplate { Number = 5, DateBegin = 0, ... Lock = x }". It
        // includes every field, so avoid logging it where identifier data must stay out of logs.
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("RightTemplate");
        stringBuilder.Append(" { ");
        // PrintMembers always returns true, so the space before the closing brace is always
        // appended.
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(" ");
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Prints the members of the RightTemplate object to the specified StringBuilder.
    /// </summary>
    /// <param name="builder">The StringBuilder to which the members are printed.</param>
    /// <returns>True if the members are successfully printed; otherwise, false.</returns>
    readonly bool PrintMembers(StringBuilder builder)
    {
        // Member order here follows the constructor order. Keep new fields in the same position
        // across the constructor, PrintMembers, Equals, GetHashCode and Deconstruct.
        builder.Append("Number = ");
        builder.Append(Number.ToString());
        builder.Append(", DateBegin = ");
        builder.Append(DateBegin.ToString());
        builder.Append(", DateEnd = ");
        builder.Append(DateEnd.ToString());
        builder.Append(", AccessIdentify = ");
        // The cast to object selects the Append(object) overload, which appends nothing for null.
        // A null string therefore shows as "AccessIdentify = " with no text, the same as an empty
        // string.
        builder.Append((object)AccessIdentify);
        builder.Append(", GuardIdentify = ");
        builder.Append((object)GuardIdentify);
        builder.Append(", ConfirmIdentify = ");
        builder.Append((object)ConfirmIdentify);
        builder.Append(", GuardRights = ");
        builder.Append((object)GuardRights);
        builder.Append(", TimeCriteria = ");
        builder.Append((object)TimeCriteria);
        builder.Append(", TimeCriteriaNumber = ");
        builder.Append(TimeCriteriaNumber.ToString());
        builder.Append(", ConfirmGroupeNumber = ");
        builder.Append(ConfirmGroupeNumber.ToString());
        builder.Append(", Confirm1 = ");
        builder.Append(Confirm1.ToString());
        builder.Append(", Confirm2 = ");
        builder.Append(Confirm2.ToString());
        builder.Append(", ConfirmType = ");
        builder.Append((object)ConfirmType);
        builder.Append(", Antipass = ");
        builder.Append((object)Antipass);
        builder.Append(", VerifySoft = ");
        builder.Append((object)VerifySoft);
        builder.Append(", VerifyExtdev = ");
        builder.Append((object)VerifyExtdev);
        builder.Append(", VerifyRc = ");
        builder.Append((object)VerifyRc);
        builder.Append(", VerifySoftTimeCriteriaNumber = ");
        builder.Append(VerifySoftTimeCriteriaNumber.ToString());
        builder.Append(", VerifyExtdevTimeCriteriaNumber = ");
        builder.Append(VerifyExtdevTimeCriteriaNumber.ToString());
        builder.Append(", VerifyRcTimeCriteriaNumber = ");
        builder.Append(VerifyRcTimeCriteriaNumber.ToString());
        builder.Append(", Lock = ");
        builder.Append((object)Lock);
        return true;
    }

    /// <summary>
    /// Determines whether the specified <see cref="RightTemplate"/> instances are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="RightTemplate"/> instance to compare.</param>
    /// <param name="right">The second <see cref="RightTemplate"/> instance to compare.</param>
    /// <returns>
    /// <c>true</c> if the specified <see cref="RightTemplate"/> instances are not equal; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator !=(RightTemplate left, RightTemplate right)
    {
        // This is defined through == so the two operators cannot disagree. Both compare every
        // field by value.
        return !(left == right);
    }

    /// <summary>
    /// Determines whether two <see cref="RightTemplate"/> instances are equal.
    /// </summary>
    /// <param name="left">The first <see cref="RightTemplate"/> instance.</param>
    /// <param name="right">The second <see cref="RightTemplate"/> instance.</param>
    /// <returns>
    /// <c>true</c> if the two instances are equal; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator ==(RightTemplate left, RightTemplate right)
    {
        // The struct is passed by value, so each comparison copies all 21 fields. This goes to the
        // typed Equals, which does no boxing.
        return left.Equals(right);
    }

    /// <summary>
    /// Calculates the hash code for the current <see cref="RightTemplate"/> instance.
    /// </summary>
    /// <returns>An integer hash code for the current <see cref="RightTemplate"/> instance.</returns>
    public readonly override int GetHashCode()
    {
        // Any field added to Equals must also be folded in here, or equal templates could hash
        // differently and break dictionary and set lookups.
        var hashCode = EqualityComparer<int>.Default.GetHashCode(number);
        // The multiply-and-add wraps around in the default unchecked context. In a checked build
        // it would throw OverflowException, so this must stay unchecked.
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(dateBegin);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(dateEnd);
        // EqualityComparer<string>.Default hashes null as 0 and hashes strings with the
        // per-process randomized string hash. Never persist or send these hash codes, because they
        // change between runs.
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(accessIdentify);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(guardIdentify);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(confirmIdentify);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(guardRights);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(timeCriteria);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(timeCriteriaNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(confirmGroupeNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(confirm1);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(confirm2);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(confirmType);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(antipass);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(verifySoft);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(verifyExtdev);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(verifyRc);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(verifySoftTimeCriteriaNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(verifyExtdevTimeCriteriaNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<int>.Default.GetHashCode(verifyRcTimeCriteriaNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(@lock);
        // Two templates that differ only in which fields are null versus empty get different
        // hashes, which matches Equals.
        return hashCode;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current RightTemplate instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns>
    /// <c>true</c> if the specified object is equal to the current instance; otherwise, <c>false</c>.
    /// </returns>
    public readonly override bool Equals(object obj)
    {
        // A boxed RightTemplate matches. Null or any other type returns false without throwing.
        return obj is RightTemplate && Equals((RightTemplate)obj);
    }

    /// <summary>
    /// Determines whether the specified <see cref="RightTemplate"/> is equal to the current <see cref="RightTemplate"/>.
    /// </summary>
    /// <param name="other">The <see cref="RightTemplate"/> to compare with the current <see cref="RightTemplate"/>.</param>
    /// <returns><c>true</c> if the specified <see cref="RightTemplate"/> is equal to the current <see cref="RightTemplate"/>; otherwise, <c>false</c>.</returns>
    public readonly bool Equals(RightTemplate other)
    {
        // other is already a copy made when the argument was passed, so this extra local adds no
        // isolation.
        var second = other;
        // All fields are compared, in the same order as GetHashCode. String comparison is ordinal
        // and case-sensitive, with null equal only to null. The && chain stops at the first
        // differing field.
        return EqualityComparer<int>.Default.Equals(number, second.number) && EqualityComparer<int>.Default.Equals(dateBegin, second.dateBegin) && EqualityComparer<int>.Default.Equals(dateEnd, second.dateEnd) && EqualityComparer<string>.Default.Equals(accessIdentify, second.accessIdentify) && EqualityComparer<string>.Default.Equals(guardIdentify, second.guardIdentify) && EqualityComparer<string>.Default.Equals(confirmIdentify, second.confirmIdentify) && EqualityComparer<string>.Default.Equals(guardRights, second.guardRights) && EqualityComparer<string>.Default.Equals(timeCriteria, second.timeCriteria) && EqualityComparer<int>.Default.Equals(timeCriteriaNumber, second.timeCriteriaNumber) && EqualityComparer<int>.Default.Equals(confirmGroupeNumber, second.confirmGroupeNumber) && EqualityComparer<int>.Default.Equals(confirm1, second.confirm1) && EqualityComparer<int>.Default.Equals(confirm2, second.confirm2) && EqualityComparer<string>.Default.Equals(confirmType, second.confirmType) && EqualityComparer<string>.Default.Equals(antipass, second.antipass) && EqualityComparer<string>.Default.Equals(verifySoft, second.verifySoft) && EqualityComparer<string>.Default.Equals(verifyExtdev, second.verifyExtdev) && EqualityComparer<string>.Default.Equals(verifyRc, second.verifyRc) && EqualityComparer<int>.Default.Equals(verifySoftTimeCriteriaNumber, second.verifySoftTimeCriteriaNumber) && EqualityComparer<int>.Default.Equals(verifyExtdevTimeCriteriaNumber, second.verifyExtdevTimeCriteriaNumber) && EqualityComparer<int>.Default.Equals(verifyRcTimeCriteriaNumber, second.verifyRcTimeCriteriaNumber) && EqualityComparer<string>.Default.Equals(@lock, second.@lock);
    }

    /// <summary>
    /// Deconstructs the RightTemplate object into its individual components.
    /// </summary>
    /// <param name="Number">The number of the RightTemplate.</param>
    /// <param name="DateBegin">The begin date of the RightTemplate.</param>
    /// <param name="DateEnd">The end date of the RightTemplate.</param>
    /// <param name="AccessIdentify">The access identify of the RightTemplate.</param>
    /// <param name="GuardIdentify">The guard identify of the RightTemplate.</param>
    /// <param name="ConfirmIdentify">The confirm identify of the RightTemplate.</param>
    /// <param name="GuardRights">The guard rights of the RightTemplate.</param>
    /// <param name="TimeCriteria">The time criteria of the RightTemplate.</param>
    /// <param name="TimeCriteriaNumber">The time criteria number of the RightTemplate.</param>
    /// <param name="ConfirmGroupeNumber">The confirm groupe number of the RightTemplate.</param>
    /// <param name="Confirm1">The confirm 1 of the RightTemplate.</param>
    /// <param name="Confirm2">The confirm 2 of the RightTemplate.</param>
    /// <param name="ConfirmType">The confirm type of the RightTemplate.</param>
    /// <param name="Antipass">The antipass of the RightTemplate.</param>
    /// <param name="VerifySoft">The verify soft of the RightTemplate.</param>
    /// <param name="VerifyExtdev">The verify extdev of the RightTemplate.</param>
    /// <param name="VerifyRc">The verify rc of the RightTemplate.</param>
    /// <param name="VerifySoftTimeCriteriaNumber">The verify soft time criteria number of the RightTemplate.</param>
    /// <param name="VerifyExtdevTimeCriteriaNumber">The verify extdev time criteria number of the RightTemplate.</param>
    /// <param name="VerifyRcTimeCriteriaNumber">The verify rc time criteria number of the RightTemplate.</param>
    /// <param name="Lock">The lock of the RightTemplate.</param>
    public readonly void Deconstruct(out int Number, out int DateBegin, out int DateEnd, out string AccessIdentify, out string GuardIdentify, out string ConfirmIdentify, out string GuardRights, out string TimeCriteria, out int TimeCriteriaNumber, out int ConfirmGroupeNumber, out int Confirm1, out int Confirm2, out string ConfirmType, out string Antipass, out string VerifySoft, out string VerifyExtdev, out string VerifyRc, out int VerifySoftTimeCriteriaNumber, out int VerifyExtdevTimeCriteriaNumber, out int VerifyRcTimeCriteriaNumber, out string Lock)
    {
        // The out parameters come back in the same order as the constructor parameters. A
        // positional pattern such as var (n, b, e, ...) = template relies on this order, so
        // reordering silently swaps values of the same type.
        Number = this.Number;
        DateBegin = this.DateBegin;
        DateEnd = this.DateEnd;
        // The getters are marked readonly, so reading them from this readonly method causes no
        // defensive copy of the struct.
        AccessIdentify = this.AccessIdentify;
        GuardIdentify = this.GuardIdentify;
        ConfirmIdentify = this.ConfirmIdentify;
        GuardRights = this.GuardRights;
        TimeCriteria = this.TimeCriteria;
        TimeCriteriaNumber = this.TimeCriteriaNumber;
        ConfirmGroupeNumber = this.ConfirmGroupeNumber;
        Confirm1 = this.Confirm1;
        Confirm2 = this.Confirm2;
        ConfirmType = this.ConfirmType;
        Antipass = this.Antipass;
        VerifySoft = this.VerifySoft;
        VerifyExtdev = this.VerifyExtdev;
        VerifyRc = this.VerifyRc;
        VerifySoftTimeCriteriaNumber = this.VerifySoftTimeCriteriaNumber;
        VerifyExtdevTimeCriteriaNumber = this.VerifyExtdevTimeCriteriaNumber;
        VerifyRcTimeCriteriaNumber = this.VerifyRcTimeCriteriaNumber;
        Lock = this.Lock;
    }
}
