/*
 * Adds batch-level database settings to the StatusPDto base, alongside a list of per-database
 * entries, and only stores values.
 */
using BRARENEX.Common;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxDatabasesPDto : StatusPDto
    {
        public string BackupPath { get; set; }
        public string DatabaseType { get; set; }
        public string TransectionName { get; set; }
        public string TempPath { get; set; }
        /// <summary>
        /// Set on its own, so nothing here keeps it equal to DatabasesList.Count.
        /// </summary>
        public int DatabasesCount { get; set; }
        /// <summary>
        /// Both flags start true and stay true unless a caller or payload sets them false.
        /// </summary>
        public bool CreateFile { get; set; } = true;
        public bool CreateFolder { get; set; } = true;
        public IList<RbxDatabasePDto> DatabasesList { get; set; }
    }
}
