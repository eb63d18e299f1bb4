using System;
using System.IO;

// SAFTLibrary's example: writes one kind of SAF-T (PT) file from the database that the connection string names.
//   dotnet run --project example -- "<connection string>" <A|C|F|I|Q|R|S> [<output file>]
// With an output file it saves the file there, without one it prints the document.
class Program
{
    static void Main(string[] args)
    {
        Helper.DBHelper.setConnectionString(args[0]);

        Type auditFile = args[1] switch
        {
            "A" => typeof(BasicSQL1_AFile.AuditFile),
            "C" => typeof(BasicSQL1_CFile.AuditFile),
            "F" => typeof(BasicSQL1_FFile.AuditFile),
            "I" => typeof(BasicSQL1_IFile.AuditFile),
            "Q" => typeof(BasicSQL1_QFile.AuditFile),
            "R" => typeof(BasicSQL1_RFile.AuditFile),
            "S" => typeof(BasicSQL1_SFile.AuditFile),
            _ => throw new ArgumentException("the kind of file is one of A, C, F, I, Q, R, S")
        };

        if (args.Length > 2)
        {
            var file = Path.GetFullPath(args[2]);
            Helper.FileHelper.setDirectoryLocationString(Path.GetDirectoryName(file) + Path.DirectorySeparatorChar);
            auditFile.GetMethod("createXMLFile").Invoke(null, new object[] { Path.GetFileName(file) });
        }
        else
        {
            dynamic each = Activator.CreateInstance(auditFile);
            each.processChild();
            each.writeElement();
            each.printXML();
        }
    }
}
