/*
 * Holds the value types and helpers that sit between the access-control driver and the native SDK.
 * They cover records for state, events and raw SDK callbacks, a per-connection context, a device
 * capability parser, and a builder and parser for ISAPI multipart bodies.
 * DeviceAbilityData.TryParse turns three XML capability documents into counts and flags, zeroing
 * or defaulting values it cannot use. ISAPIMultipartContent collects ISAPIContent parts and either
 * writes them into one unmanaged buffer or rebuilds parts from a received multipart byte array.
 * Writing the buffer relies on each part's GetLength matching exactly what its Inject writes.
 */
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.primitives.poco.interfaces;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;

using static dralaria.driver.hikvision.acs.module.api.extensions.ApiExtensions;

namespace dralaria.driver.hikvision.acs.module.api.models;

internal record struct ApiState(string Id, string InternalType, int UnitNumber, bool IsActive);
internal record struct ApiEvent(string Id, string InternalType, int UnitNumber, ISettings Settings, DateTime Timestamp, string Description = "");
/// <summary>
/// Raw arguments of a native SDK callback, kept as received; GetData reads a payload only from DATA
/// callbacks.
/// </summary>
internal record struct SdkCallback(NetSDKCallbackTypesEnum DwType, nint LpBuffer, uint DwBufLen, nint PUserData)
{
    /// <summary>
    /// Copies DwBufLen bytes from the native pointer into a managed array, turns them into a string
    /// with the ByteArrayToString extension and deserializes that as JSON of type T; any other
    /// callback type throws InvalidOperationException before the pointer is read.
    /// </summary>
    public T GetData<T>()
        where T : class
    {
        if (DwType != NetSDKCallbackTypesEnum.DATA)
        {
            throw new InvalidOperationException("DwType must be DATA");
        }
        var buffer = new byte[(int)DwBufLen];
        Marshal.Copy(LpBuffer, buffer, 0, buffer.Length);
        return JsonSerializer.Deserialize<T>(buffer.ByteArrayToString())!;
    }
}

/// <summary>
/// Per-connection values where -1 and the empty string mark unset fields; Clear puts every property
/// back to the initializer values, so afterwards the object reads as freshly constructed.
/// </summary>
internal class ConnectionContext : IConnectionContext
{
    public int UserId { get; set; } = -1;
    public string DeviceSerial { get; set; } = string.Empty;
    public int AlarmChannelId { get; set; } = -1;
    public DeviceAbilityData? DeviceAbilities { get; set; } = null;

    public void Clear()
    {
        UserId = -1;
        DeviceSerial = string.Empty;
        AlarmChannelId = -1;
        DeviceAbilities = null;
    }
}

internal partial class DeviceAbilityData
{
    internal int MaxGroup { get; private set; }
    internal int DoorsCount { get; private set; }
    internal int ReadersPerDoor { get; private set; }
    internal int InputsCount { get; private set; }
    internal int OutputsCount { get; private set; }
    internal int CaseSensorsCount { get; private set; }
    internal bool MulticardSupported { get; private set; }
    internal bool AntisneakSupported { get; private set; }
    internal bool MultiDoorInterlockSupported { get; private set; }
    internal bool FingerprintSupported { get; private set; }
    internal bool FaceSupported { get; private set; }
    internal bool CaptureIdSupported { get; private set; }
    internal bool CaptureFingerprintSupported { get; private set; }
    internal bool CaptureFaceSupported { get; private set; }
    internal bool SchedulesSupported { get; private set; }
    internal bool AcsStatusSupported { get; private set; }
    internal int MaxNameLength { get; private set; }
    internal IReadOnlyList<VerifyMethod> VerifyMethods { get; private set; } = Array.Empty<VerifyMethod>();

    /// <summary>
    /// Returns false with a null result only when the access-control or basic ability element is
    /// null; otherwise it succeeds, falling back to zero, false or a default for anything absent or
    /// out of range. acCapabilities is read only for the isSupportCaptureIDInfo flag.
    /// </summary>
    internal static bool TryParse(XElement acsAbilityElement, XElement basicAbilityElement, XElement acCapabilities, out DeviceAbilityData? result)
    {
        if ((acsAbilityElement is null) || (basicAbilityElement is null))
        {
            result = null;
            return false;
        }
        int doorsCount = 0;
        int readersPerDoor = 0;

        var doorElement = acsAbilityElement.Element("doorNo");
        var readerElement = acsAbilityElement.Element("cardReaderNo");
        if ((doorElement is not null) && (readerElement is not null))
        {
            var doorMax = doorElement.Attribute("max");
            var readerMax = readerElement.Attribute("max");
            // Doors must be 1 to 4 and total readers 1 to 8; readers are split per door with
            // integer division, so max 2 doors and 4 readers give 2 per door, while 4 doors and 6
            // readers give 1.
            if ((doorMax is not null) && (readerMax is not null)
                && int.TryParse(doorMax.Value, out doorsCount)
                && int.TryParse(readerMax.Value, out int readersTotalCount)
                && (doorsCount > 0) && (doorsCount <= 4)
                && (readersTotalCount > 0) && (readersTotalCount <= 8))
            {
                readersPerDoor = readersTotalCount / doorsCount;
            }
            else
            {
                // Both are reset because doorsCount may already hold a parsed value when the
                // reader count or a range check fails.
                doorsCount = 0;
                readersPerDoor = 0;
            }
        }
        var maxGroup = 0;
        var groupElement = acsAbilityElement.Element("Group");
        if (groupElement is not null)
        {
            var groupNameElement = groupElement.Element("groupName");
            if (groupNameElement is not null)
            {
                var groupNameMax = groupNameElement.Attribute("max");
                // The group count is taken from the max attribute of groupName; unparseable values
                // or values outside 0 to 32 become 0.
                if ((groupNameMax is null) || !int.TryParse(groupNameMax.Value, out maxGroup) || (maxGroup < 0) || (maxGroup > 32))
                {
                    maxGroup = 0;
                }
            }
        }
        var captureFingerPrintElement = acsAbilityElement.Element("CaptureFingerPrint");
        var captureFaceElement = acsAbilityElement.Element("CaptureFace");
        var fingerPrintElement = acsAbilityElement.Element("FingerPrint");
        var faceParamElement = acsAbilityElement.Element("FaceParam");

        var schedulesSupported = false;
        var cardRightPlanElement = acsAbilityElement.Element("CardRightPlan");
        if ((cardRightPlanElement is not null) && cardRightPlanElement.HasElements)
        {
            var weekPlanElement = cardRightPlanElement.Element("WeekPlan");
            var planTemplateElement = cardRightPlanElement.Element("PlanTemplate");
            // Schedules count as supported only when WeekPlan and PlanTemplate both exist under
            // CardRightPlan and each has child elements.
            schedulesSupported = (weekPlanElement is not null) && (planTemplateElement is not null) && weekPlanElement.HasElements && planTemplateElement.HasElements;
        }
        int caseSensorsCount = 0;
        var caseSensorNoEl = acsAbilityElement.Element("caseSensorNo");
        if (caseSensorNoEl is not null)
        {
            var max = caseSensorNoEl.Attribute("max");
            // A missing max attribute and an unparseable one both leave the count at 0.
            if ((max is not null) && !int.TryParse(max.Value, out caseSensorsCount))
            {
                caseSensorsCount = 0;
            }
        }

        var verifyMethods = new List<VerifyMethod>();
        var acsWorkStatusEl = acsAbilityElement.Element("AcsWorkStatus");
        // The opt attribute is a comma-separated list of mode names; entries that match no known
        // mode are skipped.
        if (acsWorkStatusEl?.Element("cardReaderVerifyMode")?.Attribute("opt") is XAttribute verifyModeOpt && !string.IsNullOrEmpty(verifyModeOpt.Value))
        {
            foreach (var opt in verifyModeOpt.Value.Split(','))
            {
                if (tryParseVerifyMethod(opt, out var method))
                {
                    verifyMethods.Add(method!.Value);
                }
            }
            // INVAILD is appended after the parsed entries whenever the opt list was non-empty,
            // even if no entry matched; with no opt attribute the list stays empty.
            verifyMethods.Add(VerifyMethod.INVAILD);
        }

        // The name length defaults to 16 and a device max replaces it only when it parses and
        // exceeds 10, so a reported max of 8 keeps 16.
        var cardNameMaxLength = 16;
        var cardElement = acsAbilityElement.Element("Card");
        if (cardElement is not null)
        {
            var max = cardElement?.Element("name")?.Attribute("max");
            if ((max is not null) && int.TryParse(max.Value, out var valMax) && valMax > 10)
            {
                cardNameMaxLength = valMax;
            }
        }

        // Input and output counts come from HardwareCapability in the basic ability document.
        // Fingerprint, face and capture flags need their element to have children, while
        // anti-sneak, multi-card, interlock and status need only the element to exist.
        result = new DeviceAbilityData()
        {
            DoorsCount = doorsCount,
            ReadersPerDoor = readersPerDoor,
            InputsCount = extractXelementIntValue(basicAbilityElement.Element("HardwareCapability"), "AlarmInPortNum"),
            OutputsCount = extractXelementIntValue(basicAbilityElement.Element("HardwareCapability"), "AlarmOutPortNum"),
            CaseSensorsCount = caseSensorsCount,
            FingerprintSupported = (null != fingerPrintElement) && fingerPrintElement.HasElements,
            FaceSupported = (null != faceParamElement) && faceParamElement.HasElements,
            CaptureIdSupported = null != acCapabilities.Element("isSupportCaptureIDInfo"),
            CaptureFingerprintSupported = (null != captureFingerPrintElement) && captureFingerPrintElement.HasElements,
            CaptureFaceSupported = (null != captureFaceElement) && captureFaceElement.HasElements,
            SchedulesSupported = schedulesSupported,
            MaxGroup = maxGroup,
            AntisneakSupported = null != acsAbilityElement.Element("AntiSneak"),
            MulticardSupported = null != acsAbilityElement.Element("MultiCard"),
            MultiDoorInterlockSupported = null != acsAbilityElement.Element("MultiDoorInterlock"),
            AcsStatusSupported = acsWorkStatusEl is not null,
            VerifyMethods = verifyMethods,
            MaxNameLength = cardNameMaxLength
        };
        return true;
    }

    /// <summary>
    /// Gives 0 when the parent or the child element is missing or its text is not an integer, so
    /// callers never see a parse failure.
    /// </summary>
    private static int extractXelementIntValue(XElement? source, string elemName)
    {
        if (source is null)
        {
            return 0;
        }
        var val = source.Element(elemName);
        if (val is null)
        {
            return 0;
        }
        if (!int.TryParse(val.Value, out var res))
        {
            return 0;
        }
        return res;
    }

    /// <summary>
    /// An "opt" entry is a user verify mode's name; the verify method has the same number.
    /// </summary>
    private static bool tryParseVerifyMethod(string opt, out VerifyMethod? method)
    {
        // Matches the trimmed entry against the EnumMember values of the public static
        // UserVerifyMode fields, so spaces around commas do not block a match; the first matching
        // field wins, and no match gives false with a null method.
        var mode = typeof(UserVerifyMode).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .FirstOrDefault(f => f.GetCustomAttributes(typeof(System.Runtime.Serialization.EnumMemberAttribute), false)
                .OfType<System.Runtime.Serialization.EnumMemberAttribute>().Any(a => a.Value == opt.Trim()));
        method = mode is null ? null : (VerifyMethod)(int)mode.GetValue(null)!;
        return method is not null;
    }
}

/// <summary>
/// Builds a multipart/form-data body for ISAPI requests: a Content-Type line, then each part after
/// a CRLF boundary line, then a closing boundary. Parts are written in the order they were added.
/// </summary>
internal class ISAPIMultipartContent
{
    private const string BOUNDARY = "MIME_boundary";
    /// <summary>
    /// The header line has no trailing CRLF because every boundary constant begins with one.
    /// </summary>
    private static readonly byte[] MIME_COUPLE_RAW = Encoding.UTF8.GetBytes($"Content-Type:multipart/form-data;boundary={BOUNDARY}");
    private static readonly byte[] MIME_BOUNDARY_RAW = Encoding.UTF8.GetBytes($"\r\n--{BOUNDARY}");
    private static readonly byte[] MIME_FINIAL_RAW = Encoding.UTF8.GetBytes($"\r\n--{BOUNDARY}--");

    private List<ISAPIContent> _contentParts = new List<ISAPIContent>();
    public IReadOnlyCollection<ISAPIContent> ContentParts => _contentParts;
    public void Add(ISAPIContent content) => _contentParts.Add(content);
    public void AddJson<T>(T obj, string partName)
        where T : class
    {
        _contentParts.Add(new ISAPIJsonContent<T>(obj, partName));
    }
    public void AddJpeg(string base64Jpeg, string partName)
    {
        _contentParts.Add(new ISAPIImageContent(base64Jpeg, "image/jpeg", partName));
    }
    /// <summary>
    /// Must equal exactly the bytes GetPtr writes: the header line, the closing boundary, and for
    /// each part one boundary plus that part's own length.
    /// </summary>
    public int GetLength() => _contentParts.Sum(p => p.GetLength() + MIME_BOUNDARY_RAW.Length) +
                                MIME_FINIAL_RAW.Length +
                                MIME_COUPLE_RAW.Length;
    /// <summary>
    /// Returns AllocHGlobal memory that the caller owns and must release with FreeHGlobal; an empty
    /// part list is rejected before allocating, and on a copy failure the block is freed here and
    /// the exception rethrown.
    /// </summary>
    public IntPtr GetPtr()
    {
        if (_contentParts.Count == 0)
        {
            throw new ArgumentException("empty ISAPI content");
        }

        var result = Marshal.AllocHGlobal(GetLength());
        IntPtr current = result;
        try
        {
            Marshal.Copy(MIME_COUPLE_RAW, 0, current, MIME_COUPLE_RAW.Length);
            current += MIME_COUPLE_RAW.Length;
            foreach (var content in _contentParts)
            {
                Marshal.Copy(MIME_BOUNDARY_RAW, 0, current, MIME_BOUNDARY_RAW.Length);
                current += MIME_BOUNDARY_RAW.Length;
                // Inject advances current past the bytes it wrote, so the next boundary lands
                // directly after this part.
                content.Inject(ref current);
            }
            Marshal.Copy(MIME_FINIAL_RAW, 0, current, MIME_FINIAL_RAW.Length);
            return result;
        }
        catch (Exception)
        {
            Marshal.FreeHGlobal(result);
            throw;
        }
    }

    /// <summary>
    /// Rebuilds parts from a received multipart body, returning null when no boundary is found in
    /// the leading headers. Only JSON and image sections are kept; others are read past and
    /// dropped. Reading blocks on the async reader.
    /// </summary>
    public static ISAPIMultipartContent? Parse(byte[] data, CancellationToken token)
    {
        var boundary = getBoundary(data);
        if (string.IsNullOrEmpty(boundary))
        {
            return null;
        }

        var result = new ISAPIMultipartContent();
        using var stream = new MemoryStream(data);
        var multipartReader = new MultipartReader(boundary, stream);
        // Raising the header limit to the whole body size keeps the reader from rejecting sections
        // whose headers are longer than its default limit.
        if (multipartReader.HeadersLengthLimit < data.Length)
        {
            multipartReader.HeadersLengthLimit = data.Length;
        }

        while (true)
        {
            var section = multipartReader.ReadNextSectionAsync().GetAwaiter().GetResult();
            if (section is null)
            {
                break;
            }
            if (section.ContentType == "application/json")
            {
                var jsonData = new ISAPIJsonContent(section);
                result.Add(jsonData);
            }
            else if (section.ContentType.StartsWith("image/"))
            {
                var jpeg = new ISAPIImageContent(section);
                result.Add(jpeg);
            }
        }
        return result;
    }
    /// <summary>
    /// Takes the text before the first blank line and returns the first boundary= value, ending at
    /// a semicolon or line break. Headers containing "multipart/form-data;boundary=MIME_boundary"
    /// give "MIME_boundary"; an empty string means no header block or no boundary.
    /// </summary>
    private static string getBoundary(ReadOnlySpan<byte> data)
    {
        var nlnInBytes = Encoding.UTF8.GetBytes("\r\n\r\n");
        var riCutFrom = data.IndexOf(nlnInBytes);
        if (riCutFrom == -1)
        {
            return string.Empty;
        }
        var headers = data.Slice(0, riCutFrom);
        string? toMatch = Encoding.UTF8.GetString(headers);
        var detectedMime = Regex.Match(toMatch, @"(?:^|;)*boundary=([^;\r\n]*)");
        if (!detectedMime.Groups[1].Success)
        {
            return string.Empty;
        }
        return detectedMime.Groups[1].Value;
    }
}
/// <summary>
/// One form-data part with a name, a content type and a body, written by Inject as disposition,
/// content type, content length, blank line and body; derived classes supply CONTENT.
/// </summary>
internal abstract class ISAPIContent
{
    private static readonly byte[] MAIN_MIME_COUPLE_RAW = Encoding.UTF8.GetBytes("\r\nContent-Disposition:form-data;name=");
    private static readonly byte[] MIME_CONTENT_TYPE_RAW = Encoding.UTF8.GetBytes("\r\nContent-Type:");
    private static readonly byte[] MIME_LENGTH_HEADER_PART_RAW = Encoding.UTF8.GetBytes("\r\nContent-Length:");
    private static readonly byte[] MIME_PRE_MIME_DATA_PART_RAW = Encoding.UTF8.GetBytes("\r\n\r\n");

    protected readonly byte[] PART_NAME;
    protected readonly byte[] MIME_CONTENT_TYPE;
    protected abstract byte[] CONTENT { get; init; }
    /// <summary>
    /// Counts the body plus the four bytes of the blank-line separator, so a 100-byte body writes
    /// "104"; the bytes are rebuilt on each access.
    /// </summary>
    protected byte[] CONTENT_LENGTH => Encoding.UTF8.GetBytes((CONTENT.Length + MIME_PRE_MIME_DATA_PART_RAW.Length).ToString());

    /// <summary>
    /// Reads the whole section body into memory and keeps its content type; the part name comes
    /// from the first value of a "name" header, or is empty when that header is absent.
    /// </summary>
    protected ISAPIContent(MultipartSection section)
    {
        using var stream = new MemoryStream();
        section.Body.CopyTo(stream);
        CONTENT = stream.ToArray();

        MIME_CONTENT_TYPE = Encoding.UTF8.GetBytes(section.ContentType!);

        if (section.Headers.TryGetValue("name", out StringValues fieldsCollection))
        {
            PART_NAME = Encoding.UTF8.GetBytes(fieldsCollection.FirstOrDefault(string.Empty));
        }
        else
        {
            PART_NAME = Array.Empty<byte>();
        }
    }

    /// <summary>
    /// Used for outgoing parts; CONTENT is left for the derived class to set.
    /// </summary>
    protected ISAPIContent(string partName, string mimeContentType)
    {
        PART_NAME = Encoding.UTF8.GetBytes(partName);
        MIME_CONTENT_TYPE = Encoding.UTF8.GetBytes(mimeContentType);
    }

    /// <summary>
    /// Must match Inject byte for byte, because GetPtr sizes its unmanaged buffer from this sum.
    /// </summary>
    public int GetLength() => MAIN_MIME_COUPLE_RAW.Length +
                                PART_NAME.Length +
                                MIME_CONTENT_TYPE_RAW.Length +
                                MIME_CONTENT_TYPE.Length +
                                MIME_LENGTH_HEADER_PART_RAW.Length +
                                CONTENT_LENGTH.Length +
                                MIME_PRE_MIME_DATA_PART_RAW.Length +
                                CONTENT.Length;
    /// <summary>
    /// Writes without any bounds check and leaves destination just past the last byte, so the
    /// buffer must already be sized from GetLength.
    /// </summary>
    public void Inject(ref IntPtr destination)
    {
        Marshal.Copy(MAIN_MIME_COUPLE_RAW, 0, destination, MAIN_MIME_COUPLE_RAW.Length);
        destination += MAIN_MIME_COUPLE_RAW.Length;
        Marshal.Copy(PART_NAME, 0, destination, PART_NAME.Length);
        destination += PART_NAME.Length;

        Marshal.Copy(MIME_CONTENT_TYPE_RAW, 0, destination, MIME_CONTENT_TYPE_RAW.Length);
        destination += MIME_CONTENT_TYPE_RAW.Length;
        Marshal.Copy(MIME_CONTENT_TYPE, 0, destination, MIME_CONTENT_TYPE.Length);
        destination += MIME_CONTENT_TYPE.Length;

        Marshal.Copy(MIME_LENGTH_HEADER_PART_RAW, 0, destination, MIME_LENGTH_HEADER_PART_RAW.Length);
        destination += MIME_LENGTH_HEADER_PART_RAW.Length;
        Marshal.Copy(CONTENT_LENGTH, 0, destination, CONTENT_LENGTH.Length);
        destination += CONTENT_LENGTH.Length;

        Marshal.Copy(MIME_PRE_MIME_DATA_PART_RAW, 0, destination, MIME_PRE_MIME_DATA_PART_RAW.Length);
        destination += MIME_PRE_MIME_DATA_PART_RAW.Length;
        Marshal.Copy(CONTENT, 0, destination, CONTENT.Length);
        destination += CONTENT.Length;
    }
}
