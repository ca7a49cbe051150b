/*
 * Chooses one of three text values for the whole channel set and for each of count channels,
 * taking them either from a profile string in rArray or from the data in dict. Below, the three
 * values are named by what selects them when no profile exists. Three components that differ give
 * the differing value, equal zero components give the zero value, and equal nonzero components
 * give the nonzero value. With a profile, tokens select channels and assign values, and channels
 * left unset are then filled from dict. A final pass checks each channel against GetCommonFilterKind and either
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
            string profile = rArray.Get(bvj.sfz(-1029659292));
            // No profile string was found, so the values come entirely from dict.
            if (profile == null)
            {
                // With pos below 3, only the whole-set value is stored, as the differing value,
                // and no channel gets its own value.
                if (pos < 3)
                {
                    SetDefault(bvj.sfz(-1029260452));
                    return;
                }
                // When rArray reports this key, the whole set takes the nonzero value and
                // per-channel values are skipped.
                if (rArray.GetBool(bvj.sfz(-1029238150)))
                {
                    SetDefault(bvj.sfz(-1029660078));
                    return;
                }
                // Only the first three entries are filled. Each one is surfaces[0][0]'s value for
                // component i.
                int[] firstValues = new int[componentCount];
                for (int i = 0; i < 3; i++)
                {
                    DrawingSurface[][] surfaces = (DrawingSurface[][])dict.GetComponentDefault(i);
                    firstValues[i] = surfaces[0][0].GetFilterKind();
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
                    SetDefault(bvj.sfz(-1029260452));
                }
                else
                {
                    DrawingSurface[][] surfaces = (DrawingSurface[][])dict.GetComponentDefault(0);
                    if (surfaces[0][0].GetFilterKind() == 0)
                    {
                        SetDefault(bvj.sfz(-1029660068));
                    }
                    else
                    {
                        SetDefault(bvj.sfz(-1029660078));
                    }
                }
                // The same test runs for each channel k, reading dict with both a channel index
                // and a component index, and the result is stored for channel k.
                for (int k = 0; k < count; k++)
                {
                    int[] values = new int[componentCount];
                    for (int l = 0; l < 3; l++)
                    {
                        DrawingSurface[][] surfaces = (DrawingSurface[][])dict.GetCellValue(k, l);
                        values[l] = surfaces[0][0].GetFilterKind();
                    }
                    bool valuesDiffer = false;
                    for (int m = 1; m < componentCount; m++)
                    {
                        if (values[m] != values[0])
                        {
                            valuesDiffer = true;
                        }
                    }
                    if (valuesDiffer)
                    {
                        SetTileDefault(k, bvj.sfz(-1029260452));
                    }
                    else
                    {
                        DrawingSurface[][] surfaces = (DrawingSurface[][])dict.GetCellValue(k, 0);
                        if (surfaces[0][0].GetFilterKind() == 0)
                        {
                            SetTileDefault(k, bvj.sfz(-1029660068));
                        }
                        else
                        {
                            SetTileDefault(k, bvj.sfz(-1029660078));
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
                    cells = TileBase.SplitCells(token, tileCount);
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
                        SetDefault(bvj.sfz(-1029260452));
                    }
                    else if (mode == 2 && cells != null)
                    {
                        for (int index = cells.Length - 1; index >= 0; index--)
                        {
                            if (cells[index])
                            {
                                SetTileDefault(index, bvj.sfz(-1029260452));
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
                        SetDefault(bvj.sfz(-1029660078));
                    }
                    else if (mode == 2 && cells != null)
                    {
                        for (int index = cells.Length - 1; index >= 0; index--)
                        {
                            if (cells[index])
                            {
                                // For a selected channel, GetCommonFilterKind returning 1 picks the nonzero value
                                // and any other result picks the zero value.
                                if (GetCommonFilterKind(index, dict) == 1)
                                {
                                    SetTileDefault(index, bvj.sfz(-1029660078));
                                }
                                else
                                {
                                    SetTileDefault(index, bvj.sfz(-1029660068));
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
            // for which HasTileDefault returns false then gets the same dict-based
            // test as the no-profile path.
            if (GetDefault() == null)
            {
                SetDefault(bvj.sfz(-1029260452));
                for (int channel = 0; channel < count; channel++)
                {
                    if (!HasTileDefault(channel))
                    {
                        int[] channelValues = new int[componentCount];
                        for (int component = 0; component < 3; component++)
                        {
                            DrawingSurface[][] surfaces = (DrawingSurface[][])dict.GetCellValue(channel, component);
                            channelValues[component] = surfaces[0][0].GetFilterKind();
                        }
                        bool channelDiffers = false;
                        for (int component = 1; component < componentCount; component++)
                        {
                            if (channelValues[component] != channelValues[0])
                            {
                                channelDiffers = true;
                            }
                        }
                        if (channelDiffers)
                        {
                            SetTileDefault(channel, bvj.sfz(-1029260452));
                        }
                        else
                        {
                            DrawingSurface[][] surfaces = (DrawingSurface[][])dict.GetCellValue(channel, 0);
                            if (surfaces[0][0].GetFilterKind() == 0)
                            {
                                SetTileDefault(channel, bvj.sfz(-1029660068));
                            }
                            else
                            {
                                SetTileDefault(channel, bvj.sfz(-1029660078));
                            }
                        }
                    }
                }
            }
            // Final pass from the highest channel down, skipping channels that hold the differing
            // value. An GetCommonFilterKind result of 0 must go with the zero value and a result of 1 with the
            // nonzero value; any other result throws.
            for (int channel = count - 1; channel >= 0; channel--)
            {
                // A channel with no stored value would throw NullReferenceException at this Equals
                // call.
                if (!((string)GetTileDefault(channel)).Equals(bvj.sfz(-1029260452)))
                {
                    if (((string)GetTileDefault(channel)).Equals(bvj.sfz(-1029660078)))
                    {
                        // A channel holding the nonzero value whose GetCommonFilterKind result is 0 is switched to
                        // the zero value. If HasTileDefault reports that channel, the
                        // mismatch throws instead, naming the channel number.
                        int kind = GetCommonFilterKind(channel, dict);
                        if (kind == 0)
                        {
                            if (HasTileDefault(channel))
                            {
                                throw new ArgumentException(bvj.sfz(-1029660348) + channel);
                            }
                            SetTileDefault(channel, bvj.sfz(-1029660068));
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
                        // Mirror case: a channel holding the zero value whose GetCommonFilterKind result is 1 is
                        // switched to the nonzero value, or throws when
                        // HasTileDefault reports the channel.
                        int kind = GetCommonFilterKind(channel, dict);
                        if (kind != 0)
                        {
                            if (kind != 1)
                            {
                                throw new ArgumentException(bvj.sfz(-1029660526));
                            }
                            if (HasTileDefault(channel))
                            {
                                throw new ArgumentException(bvj.sfz(-1029660501) + channel);
                            }
                            SetTileDefault(channel, bvj.sfz(-1029660078));
                        }
                    }
                }
            }
        }

    /// <summary>
    /// The filter kind every filter of a channel shares in dict (the kind of filters[0][0]), or -1
    /// when the channel's filters are of different kinds.
    /// </summary>
    private static int GetCommonFilterKind(int channel, TileGrid dict)
    {
        DrawingSurface[][] filters = (DrawingSurface[][])dict.GetComponentDefault(channel);
        int kind = filters[0][0].GetFilterKind();
        foreach (DrawingSurface[] row in filters)
        {
            foreach (DrawingSurface filter in row)
            {
                if (filter.GetFilterKind() != kind)
                {
                    return -1;
                }
            }
        }
        return kind;
    }
}
