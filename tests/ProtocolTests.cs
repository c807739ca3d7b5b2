/*
 * Round-trips every protobuf message class in the assembly of ProtoMessage.Item through
 * ProtoMessageSerializer. Fill gives each ProtoMember property a non-default value by calling
 * Value, and each call advances the shared counter n. Same then walks the sent and received
 * messages field by field and recurses into nested IExtensible values. The theories check that a
 * filled message comes back equal and writes identical bytes again, that default fields cost no
 * bytes, and that unknown fields survive. The facts cover refusing derived types and keeping the
 * order of repeated fields. Because n is static and never reset, the exact values depend on the
 * order tests run; only their distinctness matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;
using Xunit;

// The protocol part, driven as ProtoLoader drives it: Serialize(stream, obj) and
// Deserialize(stream, null, typeof(T)) on ProtoMessageSerializer.
public class ProtocolTests
{
    /// <summary>
    /// Subclasses of message types, used only to check that serializing them throws.
    /// </summary>
    public class DerivedItem : ProtoMessage.Item { }
    public class DerivedTournament : ProtoMessage.Tournament { }

    /// <summary>
    /// Every class implementing IExtensible in that assembly, sorted by name so the theory cases
    /// come in a stable order.
    /// </summary>
    static readonly Type[] Messages = typeof(ProtoMessage.Item).Assembly.GetTypes()
        .Where(t => t.IsClass && typeof(IExtensible).IsAssignableFrom(t)).OrderBy(t => t.Name).ToArray();
    public static IEnumerable<object[]> AllMessages => Messages.Select(t => new object[] { t });

    static byte[] Ser(object o)
    {
        using (var s = new MemoryStream()) { new ProtoMessageSerializer().Serialize(s, o); return s.ToArray(); }
    }
    /// <summary>
    /// A model argument reads the same bytes through another TypeModel; null means
    /// ProtoMessageSerializer.
    /// </summary>
    static object De(byte[] b, Type t, TypeModel model = null)
    {
        using (var s = new MemoryStream(b)) return (model ?? new ProtoMessageSerializer()).Deserialize(s, null, t);
    }
    /// <summary>
    /// Only properties carrying ProtoMemberAttribute count as fields; Fill, Same and the default
    /// check ignore all others.
    /// </summary>
    static IEnumerable<PropertyInfo> Fields(Type t) =>
        t.GetProperties().Where(p => p.GetCustomAttribute<ProtoMemberAttribute>() != null);

    // Every field non-default and distinct: ints alternate sign, longs beyond int range,
    // two elements per repeated field, nested messages filled too.
    static int n;
    /// <summary>
    /// n is bumped before each value, so the first value uses 1. For example, n = 2 gives int 2,
    /// long 5000000002, double 2.25 and string "v2", while n = 3 gives int -3. Any other type is
    /// taken as a nested message and filled one level deeper.
    /// </summary>
    static object Value(Type t, int depth)
    {
        n++;
        if (t == typeof(int)) return n % 2 == 0 ? n : -n;
        if (t == typeof(long)) return 5000000000L + n;
        if (t == typeof(double)) return n + 0.25;
        if (t == typeof(bool)) return true;
        if (t == typeof(string)) return "v" + n;
        return Fill(Activator.CreateInstance(t), depth + 1);
    }
    static object Fill(object o, int depth = 0)
    {
        foreach (var p in Fields(o.GetType()))
        {
            // A repeated field's property already returns a list, so elements are added to it,
            // typed by its generic argument.
            if (p.GetValue(o) is IList list)
            {
                var e = p.PropertyType.GetGenericArguments()[0];
                // depth < 4 bounds the recursion. At depth 4 and below, lists stay empty and other
                // properties keep their defaults.
                for (int i = 0; i < 2 && depth < 4; i++) list.Add(Value(e, depth));
            }
            else if (depth < 4) p.SetValue(o, Value(p.PropertyType, depth));
        }
        return o;
    }
    static void Same(object a, object b, string path)
    {
        // A null on either side fails with its path, such as "PromoteInfo.item is null".
        Assert.True(a != null && b != null, path + " is null");
        foreach (var p in Fields(a.GetType()))
        {
            object x = p.GetValue(a), y = p.GetValue(b);
            if (x is IList lx)
            {
                var ly = (IList)y;
                Assert.True(lx.Count == ly.Count, path + "." + p.Name + " count");
                for (int i = 0; i < lx.Count; i++) SameValue(lx[i], ly[i], path + "." + p.Name + "[" + i + "]");
            }
            else SameValue(x, y, path + "." + p.Name);
        }
    }
    static void SameValue(object x, object y, string path)
    {
        // Nested messages are compared field by field; everything else is compared by Equals on
        // the boxed values.
        if (x is IExtensible) Same(x, y, path);
        else Assert.True(Equals(x, y), path + ": " + x + " != " + y);
    }

    [Theory, MemberData(nameof(AllMessages))]
    public void FilledMessageRoundTrips(Type t)
    {
        var sent = Fill(Activator.CreateInstance(t));
        var bytes = Ser(sent);
        var got = De(bytes, t);
        Assert.IsType(t, got);
        Same(sent, got, t.Name);
        // Writing the received copy yields the same bytes, so reading loses nothing and writing
        // order is fixed.
        Assert.Equal(bytes, Ser(got));
        // The contract's ProtoMember numbers and types agree with the precompiled Write/Read.
        Same(sent, De(bytes, t, RuntimeTypeModel.Create()), t.Name + " (by attributes)");
    }

    [Theory, MemberData(nameof(AllMessages))]
    public void DefaultValuesAreNotWritten(Type t)
    {
        // A fresh instance writes zero bytes.
        Assert.Empty(Ser(Activator.CreateInstance(t)));
        var o = Fill(Activator.CreateInstance(t));
        foreach (var p in Fields(t))
        {
            var before = Ser(o).Length;
            if (p.GetValue(o) is IList list) list.Clear();
            else p.SetValue(o, p.PropertyType == typeof(string) ? "" : p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
            Assert.True(Ser(o).Length < before, t.Name + "." + p.Name + " written at its default");
        }
        // With every field reset, the message writes nothing.
        Assert.Empty(Ser(o));
    }

    [Theory, MemberData(nameof(AllMessages))]
    public void UnknownFieldsAreKeptAndWrittenBack(Type t)
    {
        // field 1000 varint 150, field 1001 length-delimited "ab"
        var extra = new byte[] { 0xC0, 0x3E, 0x96, 0x01, 0xCA, 0x3E, 0x02, (byte)'a', (byte)'b' };
        var known = Ser(Fill(Activator.CreateInstance(t)));
        // Extra bytes after the known fields are written back unchanged after them; on their own,
        // they come back on their own.
        Assert.Equal(known.Concat(extra), Ser(De(known.Concat(extra).ToArray(), t)));
        Assert.Equal(extra, Ser(De(extra, t)));
    }

    [Fact]
    public void UnknownFieldsInsideANestedMessageStayWithIt()
    {
        var inner = Ser(Fill(new ProtoMessage.Item())).Concat(new byte[] { 0xC0, 0x3E, 0x07 }).ToArray();
        // outer wraps inner so that it reads back as PromoteInfo.item. The unknown field must come
        // back inside item, not on the outer message.
        var outer = new byte[] { 0x0A, (byte)inner.Length }.Concat(inner).ToArray();
        var got = (ProtoMessage.PromoteInfo)De(outer, typeof(ProtoMessage.PromoteInfo));
        Assert.Equal(inner, Ser(got.item));
        Assert.Equal(outer, Ser(got));
    }

    /// <summary>
    /// One case each for a derived message nested as a field, inside a repeated field, and at top
    /// level.
    /// </summary>
    public static IEnumerable<object[]> Derived()
    {
        var items = new ProtoMessage.ItemsResp();
        items.items.Add(new DerivedItem());
        var tournaments = new ProtoMessage.TournamentInfoResp();
        tournaments.tournament.Add(new DerivedTournament());
        return new object[] { new ProtoMessage.PromoteInfo { item = new DerivedItem() }, items, tournaments, new DerivedItem() }
            .Select(m => new object[] { m });
    }

    [Theory, MemberData(nameof(Derived))]
    public void DerivedTypeIsRefused(object message) =>
        Assert.Throws<InvalidOperationException>(() => Ser(message));

    [Fact]
    public void RepeatedOrderIsKept()
    {
        var spin = new ProtoMessage.SpinReq { bet = 5 };
        spin.test_data.AddRange(new[] { 9, -3, 0, 7, 7 });
        // Order and duplicates, including 0 and a negative value, come back as sent.
        Assert.Equal(new[] { 9, -3, 0, 7, 7 }, ((ProtoMessage.SpinReq)De(Ser(spin), typeof(ProtoMessage.SpinReq))).test_data);

        // test_data 4, bet 1, test_data 2, test_data 8: interleaved runs append in arrival order
        var wire = new byte[] { 0x18, 4, 0x08, 1, 0x18, 2, 0x18, 8 };
        var got = (ProtoMessage.SpinReq)De(wire, typeof(ProtoMessage.SpinReq));
        Assert.Equal(new[] { 4, 2, 8 }, got.test_data);
        Assert.Equal(1, got.bet);

        var resp = new ProtoMessage.TournamentInfoResp();
        foreach (var id in new[] { 3, 1, 2 }) resp.tournament.Add(new ProtoMessage.Tournament { tournament_id = id });
        var back = (ProtoMessage.TournamentInfoResp)De(Ser(resp), typeof(ProtoMessage.TournamentInfoResp));
        // Repeated nested messages keep their insertion order 3, 1, 2 rather than being sorted by
        // id.
        Assert.Equal(new[] { 3, 1, 2 }, back.tournament.Select(x => x.tournament_id));
    }
}
