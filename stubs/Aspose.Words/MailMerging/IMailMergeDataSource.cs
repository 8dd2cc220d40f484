// Stand-in for Aspose.Words (not to be had): records of named values for a mail merge.
namespace Aspose.Words.MailMerging
{
    public interface IMailMergeDataSource
    {
        string TableName { get; }
        bool MoveNext();
        bool GetValue(string fieldName, out object fieldValue);
        IMailMergeDataSource GetChildDataSource(string tableName);
    }
}
