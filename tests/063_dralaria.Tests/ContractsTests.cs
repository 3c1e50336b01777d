/*
 * These tests hand-encode protobuf wire bytes by field number and parse them with the generated
 * Drivers.Ixraren.V2 parsers. They check that each field number and wire type lands in the
 * expected property and oneof case. write runs a callback against a CodedOutputStream over a
 * memory stream and returns the bytes. message and text write length-delimited fields, and nesting
 * write inside message builds submessages. The first test also re-serializes the parsed response
 * and requires the same bytes.
 */
using Drivers.Ixraren.V2;
using Google.Protobuf;
using Xunit;

namespace dralaria.Tests;

public class ContractsTests
{
    // Writes the wire bytes by field number, as the Ixraren host sends and reads them.
    private static ByteString write(Action<CodedOutputStream> fields)
    {
        using var stream = new MemoryStream();
        var output = new CodedOutputStream(stream);
        fields(output);
        output.Flush();
        // CodedOutputStream buffers its output, so Flush must come before the stream's bytes are
        // read.
        return ByteString.CopyFrom(stream.ToArray());
    }

    private static void message(CodedOutputStream output, int field, ByteString body)
    {
        // WriteBytes writes the length prefix before the body, which makes the body a nested
        // message.
        output.WriteTag(field, WireFormat.WireType.LengthDelimited);
        output.WriteBytes(body);
    }

    private static void text(CodedOutputStream output, int field, string value)
    {
        output.WriteTag(field, WireFormat.WireType.LengthDelimited);
        // The string is written as UTF-8 with a length prefix under a length-delimited tag.
        output.WriteString(value);
    }

    [Fact]
    public void ListUnitsResponseReadsUnitsAndMissingObjects()
    {
        var bytes = write(o =>
        {
            message(o, 1, write(u =>
            {
                text(u, 1, "dev-1");
                text(u, 4, "Panel");
                message(u, 6, write(p => { text(p, 1, "host"); text(p, 20, "127.0.0.1"); }));
                message(u, 7, write(c => text(c, 1, "dev-1.1")));
                // Enums travel as varints holding their numeric value.
                u.WriteTag(11, WireFormat.WireType.Varint);
                u.WriteEnum((int)EUnitStatus.UnitStatusActive);
                text(u, 100, "controller");
            }));
            text(o, 2, "dev-2");
            text(o, 3, "dev-3");
        });

        var response = ListUnitsResponse.Parser.ParseFrom(bytes);

        var unit = Assert.Single(response.Units);
        Assert.Equal("dev-1", unit.Uid);
        Assert.Equal("Panel", unit.DisplayName);
        Assert.Equal("127.0.0.1", Assert.Single(unit.Properties).ValueString);
        Assert.Equal("dev-1.1", Assert.Single(unit.Units).Uid);
        Assert.Equal(EUnitStatus.UnitStatusActive, unit.Status);
        Assert.Equal("controller", unit.InternalType);
        Assert.Equal("dev-2", Assert.Single(response.UnreachableObjects));
        Assert.Equal("dev-3", Assert.Single(response.NotFoundObjects));
        // Equality holds only because every field was written in ascending field-number order, the
        // order the generated serializer uses.
        Assert.Equal(bytes, response.ToByteString());
    }

    [Fact]
    public void PerformActionRequestReadsUnitActionAndArguments()
    {
        var bytes = write(o =>
        {
            text(o, 1, "dev-1.1");
            text(o, 2, "open");
            message(o, 3, write(p =>
            {
                text(p, 1, "seconds");
                p.WriteTag(21, WireFormat.WireType.Varint);
                // Int32 is written as a varint under a varint tag.
                p.WriteInt32(5);
            }));
        });

        var request = PerformActionRequest.Parser.ParseFrom(bytes);

        Assert.Equal("dev-1.1", request.Uid);
        Assert.Equal("open", request.Id);
        var argument = Assert.Single(request.Properties);
        Assert.Equal("seconds", argument.Id);
        Assert.Equal(5, argument.ValueInt32);
    }

    [Fact]
    public void ModuleMessageCarriesEventWithState()
    {
        // The event is written at field 51, which selects the Event case of the oneof, as asserted
        // below.
        var bytes = write(o => message(o, 51, write(e =>
        {
            text(e, 1, "dev-1.1");
            message(e, 4, write(s =>
            {
                text(s, 1, "alarm");
                s.WriteTag(3, WireFormat.WireType.Varint);
                s.WriteEnum((int)State.Types.EStateType.StAlarm);
            }));
            e.WriteTag(6, WireFormat.WireType.Varint);
            e.WriteEnum((int)EEventPhase.Began);
        })));

        var moduleMessage = ModuleMessage.Parser.ParseFrom(bytes);

        Assert.Equal(ModuleMessage.ValueOneofCase.Event, moduleMessage.ValueCase);
        Assert.Equal("dev-1.1", moduleMessage.Event.Uid);
        // Writing the state at field 4 selects the State case of the event's Data oneof.
        Assert.Equal(ModuleEvent.DataOneofCase.State, moduleMessage.Event.DataCase);
        Assert.Equal("alarm", moduleMessage.Event.State.Id);
        Assert.Equal(State.Types.EStateType.StAlarm, moduleMessage.Event.State.Type);
        Assert.Equal(EEventPhase.Began, moduleMessage.Event.Phase);
    }
}
