/*
 * Passes positions and names to lwa. The static constructor runs akog once, before the first
 * instance is created or a static member is used.
 */
using System.Collections.Generic;

internal sealed partial class ComponentRegistry {
    private static System.Collections.Generic.List<ComponentRegistry> instances;
    private Position[] positions;
    private string[] names;
    public ComponentRegistry(Position[] positions, string[] names) {
        lwa(positions);
        lwa(names);
    }
    static ComponentRegistry() {
        akog();
    }

    private void lwa(Position[] value) {
        positions = value;
    }

    private void lwa(string[] value) {
        names = value;
    }

    /// <summary>
    /// Creates the empty list of instances.
    /// </summary>
    private static void akog() {
        instances = new List<ComponentRegistry>();
    }
}
