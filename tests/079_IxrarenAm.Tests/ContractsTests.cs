/*
 * Checks that PersonDescriptor decodes raw protobuf bytes by field number. The test writes each
 * field with its wire type through CodedOutputStream, nesting sub-messages as length-delimited
 * bytes, then parses the result and compares every property. The last check serializes the parsed
 * message again and expects the same bytes, which holds because the fields are written in
 * ascending field order and none is unknown.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Ixraren.Am;
using Xunit;

namespace IxrarenAm.Tests;

public class ContractsTests
{
    // Writes the wire bytes by field number, as the access manager sends them.
    private static ByteString write(Action<CodedOutputStream> fields)
    {
        using var stream = new MemoryStream();
        var output = new CodedOutputStream(stream);
        fields(output);
        // CodedOutputStream buffers its output, so without Flush the stream would lack trailing
        // bytes.
        output.Flush();
        return ByteString.CopyFrom(stream.ToArray());
    }

    private static void message(CodedOutputStream output, int field, ByteString body)
    {
        output.WriteTag(field, WireFormat.WireType.LengthDelimited);
        output.WriteBytes(body);
    }

    private static void text(CodedOutputStream output, int field, string value)
    {
        output.WriteTag(field, WireFormat.WireType.LengthDelimited);
        output.WriteString(value);
    }

    [Fact]
    public void PersonDescriptorReadsEachFieldByItsNumber()
    {
        var bytes = write(o =>
        {
            text(o, 1, "p1");
            text(o, 2, "Ann");
            text(o, 8, "d1");
            // Bools and enums are written as varints.
            o.WriteTag(9, WireFormat.WireType.Varint);
            o.WriteBool(true);
            message(o, 20, new Timestamp { Seconds = 60 }.ToByteString());
            o.WriteTag(22, WireFormat.WireType.Varint);
            o.WriteEnum((int)PersonTypeConstraints.Guest);
            // Identifiers nest twice: an entry whose field 10 holds a message whose field 1 is the
            // code.
            message(o, 23, write(i => message(i, 10, write(c => text(c, 1, "A1B2")))));
            message(o, 25, write(l => text(l, 1, "L1")));
            message(o, 28, write(p => text(p, 20, "red")));
            o.WriteTag(42, WireFormat.WireType.Varint);
            o.WriteBool(true);
        });

        var person = PersonDescriptor.Parser.ParseFrom(bytes);

        Assert.Equal("p1", person.Id);
        Assert.Equal("Ann", person.Name);
        Assert.Equal("d1", person.DepartmentId);
        Assert.True(person.Blocked);
        Assert.Equal(60, person.BeginTime.Seconds);
        Assert.Equal(PersonTypeConstraints.Guest, person.Type);
        Assert.Equal("A1B2", Assert.Single(person.Identifiers).Identifier.Code);
        Assert.Equal("L1", Assert.Single(person.AccessLevels).Id);
        Assert.Equal("red", Assert.Single(person.ExtendedParams).ValueString);
        Assert.True(person.HasPhoto);
        Assert.Equal(bytes, person.ToByteString());
    }
}
