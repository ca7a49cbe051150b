/*
 * TemplateEngine: a small interpreter of named operators (handlers) over nested scopes and object
 * lists (moved out of Source.cs, which is not compiled yet, with the member it lacked there).
 */
internal sealed partial class TemplateEngine {
    private readonly System.Collections.Generic.Dictionary<string, Handler> handlers;
    private readonly Scope globalScope;
    private OrderedQueue pendingQueue;
    private System.Collections.Generic.Stack<Scope> scopes;
    private System.Collections.Generic.Stack<ObjectList> listStack;
    private TokenReader tokenReader;
    private ObjectList currentList;
    private ObjectList outputList;
    private ObjectList argumentList;

    /// <summary>
    /// Creates the handler table and the global scope exactly once, since both fields are readonly,
    /// and only then calls Reset; the other fields are not assigned in this constructor.
    /// </summary>
    public TemplateEngine() {
        handlers = new System.Collections.Generic.Dictionary<string, Handler>();
        globalScope = new Scope();
        Reset();
    }

    /// <summary>
    /// Starts a new run: only the global scope is open, no list is being built, the output list is
    /// empty and nothing is pending or being read.
    /// </summary>
    private void Reset() {
        scopes = new System.Collections.Generic.Stack<Scope>();
        scopes.Push(globalScope);
        listStack = new System.Collections.Generic.Stack<ObjectList>();
        pendingQueue = new OrderedQueue();
        tokenReader = null;
        currentList = null;
        argumentList = null;
        outputList = new ObjectList();
    }
}
