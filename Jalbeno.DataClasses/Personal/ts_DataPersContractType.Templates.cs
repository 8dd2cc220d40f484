using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractType
    {
        /// <summary>The document templates contracts of the type may use: the type's own one first, then those linked to the type (PersContractTypeTemplate).</summary>
        public List<ts_DataTemplate> Templates
        {
            get
            {
                List<ts_DataTemplate> templates = Connection.Load(ts_DataTemplate.SelectSql + " WHERE t.VorlagenId IN (SELECT l.TemplateId FROM PersContractTypeTemplate l WHERE l.ContractTypeId = @p0) ORDER BY t.Name",
                    r => new ts_DataTemplate(Connection, r), VorlagenId);
                if (Template != null && !templates.Contains(Template))
                    templates.Insert(0, Template);
                return templates;
            }
        }
    }
}
