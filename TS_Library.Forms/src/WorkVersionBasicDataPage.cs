/*
 * Shows one work version as a page and takes part in its host's save flow. Setting PageModel binds
 * the object to the inherited WorkVersion property. IsDirty and CanSave both end editing first, so
 * pending input reaches the object before it is checked. A missing or deleted object never counts
 * as dirty and always passes the check. Save passes the work to the object's own Save method.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Jalbeno.Core.Logging;
using Jalbeno.Core.Regions;
using Jalbeno.Framework;
using Jalbeno.Framework.Validation;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Library.Works;

namespace Jalbeno.Library.Forms.Works
{
    /// <summary>
    /// 工作版本基本数据页面
    /// </summary>
    public class WorkVersionBasicDataPage : WorkVersionBasicDataControl, IWorkVersionPage
    {
        /// <summary>
        /// The bound work version, which is null until PageModel is first set.
        /// </summary>
        ts_DataWorkVersion m_workVersion;
        /// <summary>
        /// Set by RequestRefresh so that the next PageModel assignment rebinds even an equal
        /// object, and cleared once that rebinding is done.
        /// </summary>
        bool m_forceRefresh = false;

        #region IPage成员

        public string Caption
        {
            get { return Jalbeno.Core.Forms.Properties.Resources.WorkVersionBasicDataPage_Caption; }
        }

        public System.Windows.Forms.UserControl PageControl
        {
            get { return this; }
        }

        public object PageModel
        {
            get { return m_workVersion; }
            set
            {
                // For example, assigning the same instance twice binds it once, unless
                // RequestRefresh was called between the two assignments.
                if (!object.Equals(m_workVersion, value) || m_forceRefresh)
                {
                    // A null value casts without error, but a value of any other type throws
                    // InvalidCastException.
                    m_workVersion = (ts_DataWorkVersion)value;

                    WorkVersion = m_workVersion;

                    m_forceRefresh = false;
                }
            }
        }

        public void OnBeforeClosing(CancelEventArgs args)
        {
        }

        #endregion

        #region ISaveableContent 成员

        public void BeforeSaving()
        {
        }

        public void RequestRefresh()
        {
            m_forceRefresh = true;
        }

        public int OrderIndex
        {
            get { return 0; }
        }

        public OperationResult CanSave
        {
            get
            {
                // 退出编辑模式
                this.EndEdit();

                // 当前任务对象为空，直接返回
                // 当前数据对象被标记删除，直接返回
                if (m_workVersion == null || m_workVersion.IsDeleted)
                {
                    return OperationResult.Succeeded();
                }

                // 执行验证
                ValidationResult result = ValidationHelper.ValidateObject(m_workVersion);

                if (!result.IsValid)
                {
                    // The validation failures are turned into one dialog message on a failed
                    // result.
                    return OperationResult.Failed(ValidationHelper.GetDialogErrorMessage(result));
                }

                return OperationResult.Succeeded();
            }
        }

        public bool IsDirty
        {
            // Null is checked before EndEdit, so nothing is ended when no object is bound, unlike
            // in CanSave.
            get
            {
                // 任务对象为空直接返回
                if (m_workVersion == null)
                {
                    return false;
                }

                // 退出编辑模式
                this.EndEdit();

                // 当前数据对象被标记了删除，不需要保存
                // 当前数据对象被标记删除，直接返回
                if (m_workVersion.IsDeleted)
                {
                    return false;
                }

                return m_workVersion.IsDirty;
            }
        }

        public OperationResult Save()
        {
            // 保存任务
            string msg;
            // A work version must already be bound, and any failure text the object writes to msg
            // becomes the failed result.
            if (!m_workVersion.Save(out msg))
            {
                return OperationResult.Failed(msg);
            }

            return OperationResult.Succeeded();
        }
        #endregion
    }
}
