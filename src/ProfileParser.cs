/*
 * Chooses one of three text values for the whole channel set and for each of count channels,
 * taking them either from a profile string in rArray or from the data in dict. Below, the three
 * values are named by what selects them when no profile exists. Three components that differ give
 * the differing value, equal zero components give the zero value, and equal nonzero components
 * give the nonzero value. With a profile, tokens select channels and assign values, and channels
 * left unset are then filled from dict. A final pass checks each channel against rhj and either
 * corrects the channel or throws.
 */
using System;

internal sealed partial class ProfileParser : BlendBuffer
{
    /// <summary>
    /// count bounds every per-channel loop. pos is compared against 3 on both paths.
    /// </summary>
    internal ProfileParser(int count, int pos, byte compression, TileGrid dict, NestedStringMap rArray) : base(count, pos, compression)
        {
            // mode 0 means no channel selection is pending. A 't' token sets a selection in cells
            // for the token that follows.
            byte mode = 0;
            bool[] cells = null;
            string profile = rArray.__n775ec131a3cf0dfc3f629baa(bvj.sfz(-1029659292));
            // No profile string was found, so the values come entirely from dict.
            if (profile == null)
            {
                // With pos below 3, only the whole-set value is stored, as the differing value,
                // and no channel gets its own value.
                if (pos < 3)
                {
                    __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029260452));
                    return;
                }
                // When rArray reports this key, the whole set takes the nonzero value and
                // per-channel values are skipped.
                if (rArray.__ndbe8c535b286b53caab92caa(bvj.sfz(-1029238150)))
                {
                    __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029660078));
                    return;
                }
                // Only the first three entries are filled. Each one is surfaces[0][0]'s value for
                // component i.
                int[] firstValues = new int[iip];
                for (int i = 0; i < 3; i++)
                {
                    DrawingSurface[][] surfaces = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(i);
                    firstValues[i] = surfaces[0][0].__n5b02231d39abfaf9d0b7304d();
                }
                bool differs = false;
                for (int j = 1; j < 3; j++)
                {
                    if (firstValues[j] != firstValues[0])
                    {
                        differs = true;
                    }
                }
                // Example: components 5, 5, 5 give the nonzero value, components 0, 0, 0 give the
                // zero value, and components 5, 0, 5 set differs and give the differing value.
                if (differs)
                {
                    __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029260452));
                }
                else
                {
                    DrawingSurface[][] surfaces = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(0);
                    if (surfaces[0][0].__n5b02231d39abfaf9d0b7304d() == 0)
                    {
                        __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029660068));
                    }
                    else
                    {
                        __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029660078));
                    }
                }
                // The same test runs for each channel k, reading dict with both a channel index
                // and a component index, and the result is stored for channel k.
                for (int k = 0; k < count; k++)
                {
                    int[] values = new int[iip];
                    for (int l = 0; l < 3; l++)
                    {
                        DrawingSurface[][] surfaces = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(k, l);
                        values[l] = surfaces[0][0].__n5b02231d39abfaf9d0b7304d();
                    }
                    bool valuesDiffer = false;
                    for (int m = 1; m < iip; m++)
                    {
                        if (values[m] != values[0])
                        {
                            valuesDiffer = true;
                        }
                    }
                    if (valuesDiffer)
                    {
                        __nc429d321023fa8d93c0097cf(k, bvj.sfz(-1029260452));
                    }
                    else
                    {
                        DrawingSurface[][] surfaces = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(k, 0);
                        if (surfaces[0][0].__n5b02231d39abfaf9d0b7304d() == 0)
                        {
                            __nc429d321023fa8d93c0097cf(k, bvj.sfz(-1029660068));
                        }
                        else
                        {
                            __nc429d321023fa8d93c0097cf(k, bvj.sfz(-1029660078));
                        }
                    }
                }
                // This path returns here, so the consistency pass at the end runs only when a
                // profile was given.
                return;
            }
            // Each token is handled by its first character or by matching one of two fixed
            // keywords. Any other token throws, with the whole profile appended to the message.
            TokenReader tokenReader = new TokenReader(profile);
            while (tokenReader.HasMoreTokens())
            {
                string token = tokenReader.NextToken();
                // An empty token would throw IndexOutOfRangeException here, because its first
                // character is read without a length check.
                char c = token[0];
                if (c == 'c')
                {
                    // A token starting with 'c' is always rejected.
                    throw new ArgumentException(bvj.sfz(-1029660268));
                }
                if (c == 't')
                {
                    // A 't' token parses a boolean mask over the channels. It then skips the reset
                    // at the end of the loop, so the selection carries over to the next token.
                    cells = TileBase.SplitCells(token, iio);
                    if (mode == 1)
                    {
                        mode = 3;
                    }
                    else
                    {
                        mode = 2;
                    }
                    continue;
                }
                // First keyword: with no selection pending it stores the differing value for the
                // whole set. With a selection it stores that value on each selected channel, from
                // the highest index down.
                if (token.Equals(bvj.sfz(-1029304927)))
                {
                    if (mode == 0)
                    {
                        __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029260452));
                    }
                    else if (mode == 2 && cells != null)
                    {
                        for (int index = cells.Length - 1; index >= 0; index--)
                        {
                            if (cells[index])
                            {
                                __nc429d321023fa8d93c0097cf(index, bvj.sfz(-1029260452));
                            }
                        }
                    }
                }
                else if (token.Equals(bvj.sfz(-1029304917)))
                {
                    // The second keyword is refused outright when pos is below 3.
                    if (pos < 3)
                    {
                        throw new ArgumentException(bvj.sfz(-1029660200));
                    }
                    if (mode == 0)
                    {
                        __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029660078));
                    }
                    else if (mode == 2 && cells != null)
                    {
                        for (int index = cells.Length - 1; index >= 0; index--)
                        {
                            if (cells[index])
                            {
                                // For a selected channel, rhj returning 1 picks the nonzero value
                                // and any other result picks the zero value.
                                if (rhj(index, dict) == 1)
                                {
                                    __nc429d321023fa8d93c0097cf(index, bvj.sfz(-1029660078));
                                }
                                else
                                {
                                    __nc429d321023fa8d93c0097cf(index, bvj.sfz(-1029660068));
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new ArgumentException(bvj.sfz(-1029660401) + profile);
                }
                // Every non-'t' token clears the selection, so a mask applies to one keyword only.
                mode = 0;
                cells = null;
            }
            // If no token set the whole-set value, it becomes the differing value. Every channel
            // for which __n7bfd790fc1f46f7da8ad382f returns false then gets the same dict-based
            // test as the no-profile path.
            if (__nc429d321023fa8d93c0097cf() == null)
            {
                __nd9e668088a2fe423a39fb7a2(bvj.sfz(-1029260452));
                for (int channel = 0; channel < count; channel++)
                {
                    if (!__n7bfd790fc1f46f7da8ad382f(channel))
                    {
                        int[] channelValues = new int[iip];
                        for (int component = 0; component < 3; component++)
                        {
                            DrawingSurface[][] surfaces = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(channel, component);
                            channelValues[component] = surfaces[0][0].__n5b02231d39abfaf9d0b7304d();
                        }
                        bool channelDiffers = false;
                        for (int component = 1; component < iip; component++)
                        {
                            if (channelValues[component] != channelValues[0])
                            {
                                channelDiffers = true;
                            }
                        }
                        if (channelDiffers)
                        {
                            __nc429d321023fa8d93c0097cf(channel, bvj.sfz(-1029260452));
                        }
                        else
                        {
                            DrawingSurface[][] surfaces = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(channel, 0);
                            if (surfaces[0][0].__n5b02231d39abfaf9d0b7304d() == 0)
                            {
                                __nc429d321023fa8d93c0097cf(channel, bvj.sfz(-1029660068));
                            }
                            else
                            {
                                __nc429d321023fa8d93c0097cf(channel, bvj.sfz(-1029660078));
                            }
                        }
                    }
                }
            }
            // Final pass from the highest channel down, skipping channels that hold the differing
            // value. An rhj result of 0 must go with the zero value and a result of 1 with the
            // nonzero value; any other result throws.
            for (int channel = count - 1; channel >= 0; channel--)
            {
                // A channel with no stored value would throw NullReferenceException at this Equals
                // call.
                if (!((string)__nc429d321023fa8d93c0097cf(channel)).Equals(bvj.sfz(-1029260452)))
                {
                    if (((string)__nc429d321023fa8d93c0097cf(channel)).Equals(bvj.sfz(-1029660078)))
                    {
                        // A channel holding the nonzero value whose rhj result is 0 is switched to
                        // the zero value. If __n7bfd790fc1f46f7da8ad382f reports that channel, the
                        // mismatch throws instead, naming the channel number.
                        int kind = rhj(channel, dict);
                        if (kind == 0)
                        {
                            if (__n7bfd790fc1f46f7da8ad382f(channel))
                            {
                                throw new ArgumentException(bvj.sfz(-1029660348) + channel);
                            }
                            __nc429d321023fa8d93c0097cf(channel, bvj.sfz(-1029660068));
                        }
                        else
                        {
                            if (kind != 1)
                            {
                                throw new ArgumentException(bvj.sfz(-1029660526));
                            }
                            continue;
                        }
                    }
                    else
                    {
                        // Mirror case: a channel holding the zero value whose rhj result is 1 is
                        // switched to the nonzero value, or throws when
                        // __n7bfd790fc1f46f7da8ad382f reports the channel.
                        int kind = rhj(channel, dict);
                        if (kind != 0)
                        {
                            if (kind != 1)
                            {
                                throw new ArgumentException(bvj.sfz(-1029660526));
                            }
                            if (__n7bfd790fc1f46f7da8ad382f(channel))
                            {
                                throw new ArgumentException(bvj.sfz(-1029660501) + channel);
                            }
                            __nc429d321023fa8d93c0097cf(channel, bvj.sfz(-1029660078));
                        }
                    }
                }
            }
        }

    /// <summary>
    /// The filter kind every filter of a channel shares in dict (the kind of filters[0][0]), or -1
    /// when the channel's filters are of different kinds.
    /// </summary>
    private static int rhj(int channel, TileGrid dict)
    {
        DrawingSurface[][] filters = (DrawingSurface[][])dict.__nd9e668088a2fe423a39fb7a2(channel);
        int kind = filters[0][0].__n5b02231d39abfaf9d0b7304d();
        foreach (DrawingSurface[] row in filters)
        {
            foreach (DrawingSurface filter in row)
            {
                if (filter.__n5b02231d39abfaf9d0b7304d() != kind)
                {
                    return -1;
                }
            }
        }
        return kind;
    }
}
