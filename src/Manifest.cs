/*
 * Holds named byte payloads in insertion order and a JSON object of properties; both start empty.
 */
using System.Collections.Generic;

internal sealed class Manifest
{       
    private readonly List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
    
    private Newtonsoft.Json.Linq.JObject properties = new Newtonsoft.Json.Linq.JObject();

    public Manifest()
    {

    }
}
