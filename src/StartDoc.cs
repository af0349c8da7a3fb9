// The document: its runtime class, constructor and table.
internal static unsafe partial class Module1
{
    private static VirtualTable* startDocTable;
    private static CRuntimeClass* startDocClass;

    internal static CRuntimeClass* StartDocGetThisClass()
    {
        return Module1.RuntimeClass(ref startDocClass, "CStartDoc", &StartDocCreateObject, &StartDocGetBaseClass);
    }

    internal static CObject* StartDocCreateObject()
    {
        // Constructs the document in place in 80 zeroed bytes, the size of CStartDoc. The runtime
        // class names this function so that the document template can create the document.
        return (CObject*)Module1.StartDocConstruct((CStartDoc*)Module1.@new(80u));
    }

    internal static CStartDoc* StartDocConstruct(CStartDoc* self)
    {
        // Only OnNewDocument is replaced in the derived table.
        Module1.DocumentConstruct((CDocument*)self);
        VirtualTable* table = Module1.DeriveTable(self, ref startDocTable);
        table->OnNewDocument = (delegate*<CStartDoc*, int>)&StartDocOnNewDocument;
        return self;
    }
}
