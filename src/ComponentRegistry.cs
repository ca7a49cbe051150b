/*
 * Passes positions and names to SetPositions and SetNames. The static constructor runs CreateInstanceList once, before the first
 * instance is created or a static member is used.
 */
using System.Collections.Generic;

internal sealed partial class ComponentRegistry {
    private static System.Collections.Generic.List<ComponentRegistry> instances;
    private Position[] positions;
    private string[] names;
    public ComponentRegistry(Position[] positions, string[] names) {
        SetPositions(positions);
        SetNames(names);
    }
    static ComponentRegistry() {
        CreateInstanceList();
    }

    private void SetPositions(Position[] value) {
        positions = value;
    }

    private void SetNames(string[] value) {
        names = value;
    }

    /// <summary>
    /// Creates the empty list of instances.
    /// </summary>
    private static void CreateInstanceList() {
        instances = new List<ComponentRegistry>();
    }
}
