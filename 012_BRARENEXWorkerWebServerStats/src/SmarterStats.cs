/*
 * Provisions, deletes and refreshes SmarterStats sites. Each operation builds arguments with
 * GetSiteParams, runs the stats executable at WebStatsExecutablePath through Execute, records the
 * outcome on the request with UpdateStatus, and returns the request's OperationMessage.
 * GetStatsSiteInfo validates the request, then saves a SmarterStatsConfigFile for the site before
 * returning the config file path, the domain's statConfs folder and the stats site id. Create and
 * delete both call it, so both save that config file again.
 */
using System;
using System.IO;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.Shared;

namespace BRARENEX.Worker.WebServer.Stats
{
    public class SmarterStats : WebStatsBase
    {
        #region APIs

        #region IHCProcessExecutor Members


        /// <summary>
        /// Checks three identifying fields, then GetStatsSiteInfo checks five. A request that
        /// passes here but has a blank DomainDirectory or SiteDirectory makes this method return
        /// null with no status recorded. An exception is logged and falls through to the Fail
        /// status after the catch.
        /// </summary>
        public override StatusPDto CreateStatsSite(WebStatPDto statsPDto)
        {
            try
            {
                // An InstanceSiteRemoteId of 0 counts as missing, just like a blank or whitespace
                // name.
                long siteRemoteId = statsPDto.InstanceSiteRemoteId;
                string siteDomainName = statsPDto.SiteDomainName;
                string domainName = statsPDto.DomainName;

                //Check 
                if (siteRemoteId == 0 || String.IsNullOrWhiteSpace(siteDomainName) ||
                    String.IsNullOrWhiteSpace(domainName))
                {
                    ThreadLogger.Error("Required parameters are missing.");
                    UpdateStatus(statsPDto, "Create Site", Status.Fail, "Required parameters are missing.");
                    return statsPDto.OperationMessage;
                }

                //Get site parameters
                var statParams = GetSiteParams(statsPDto);

                // Null here means a required field was missing; the config file has already been
                // saved when it is not null.
                var statsSiteInfoPDto = GetStatsSiteInfo(statsPDto);
                if (statsSiteInfoPDto != null)
                {
                    string confFile = statsSiteInfoPDto.StatConfigFilePath;
                    string confFolder = statsSiteInfoPDto.StatConfigFolderPath;
                    long remoteId = statsSiteInfoPDto.StatsSiteId;

                    //User should not able to create and delete own conf files
                    if (File.Exists(confFile) == false)
                    {
                        // Only this branch makes sure the statConfs folder exists; the else branch
                        // runs the same command without it.
                        if (!Directory.Exists(confFolder))
                            Directory.CreateDirectory(confFolder);

                        var execArgs = new ProcessRunArgs
                        {
                            Arguments = statParams,
                            FilePath = WebStatsExecutablePath
                        };
                        Output os = Execute(execArgs);

                        // A null Output is not treated as failure; only an Output that reports a
                        // response error fails the create.
                        if (os != null && os.IsResponseError())
                        {
                            UpdateStatus(statsPDto, "Create Site", Status.Fail, "Site creation failed.", os.ResponseStatusMessage);
                            return statsPDto.OperationMessage;
                        }

                        // The callback hands the config file path and stats site id to
                        // UpdateStatus together with the Pass result.
                        var callback = TaskICallback.CreateInstance();
                        callback.ConformationFile = confFile;
                        callback.RemoteId = remoteId;
                        UpdateStatus(statsPDto, "Create Site", Status.Pass, "Site created successfully", "", callback);
                        return statsPDto.OperationMessage;
                    }
                    else
                    {
                        // Same run and result handling as the branch above; only the failure
                        // summary text differs.
                        var execArgs = new ProcessRunArgs
                        {
                            Arguments = statParams,
                            FilePath = WebStatsExecutablePath
                        };
                        Output os = Execute(execArgs);

                        if (os != null && os.IsResponseError())
                        {
                            UpdateStatus(statsPDto, "Create Site", Status.Fail, "Site creation failed some files exist", os.ResponseStatusMessage);
                            return statsPDto.OperationMessage;
                        }

                        var callback = TaskICallback.CreateInstance();
                        callback.ConformationFile = confFile;
                        callback.RemoteId = remoteId;
                        UpdateStatus(statsPDto, "Create Site", Status.Pass, "Site created successfully", "", callback);
                        return statsPDto.OperationMessage;
                    }
                }
                // Reached when GetStatsSiteInfo rejected the request, so the caller gets null
                // rather than a status message.
                return null;
            }
            catch (Exception ex)
            {
                ThreadLogger.Error("Site creation failed.", ex);
            }
            // Reached only after an exception, which has already been logged with its details.
            UpdateStatus(statsPDto, "Create Site", Status.Fail, "Site creation failed.");
            return statsPDto.OperationMessage;
        }


        /// <summary>
        /// Status starts as Pass and becomes Fail only when GetStatsSiteInfo returns null or an
        /// exception is thrown. The executable's Output is not inspected. The finally block records
        /// the status on every path, including after an exception.
        /// </summary>
        public override StatusPDto DeleteStatsSite(WebStatPDto statsPDto)
        {
            string status = Status.Pass;
            string messageSummary = "";
            string messageDetails = "";
            try
            {
                //Get site parameters
                var statParams = GetSiteParams(statsPDto);

                var statsSiteInfoPDto = GetStatsSiteInfo(statsPDto);
                if (statsSiteInfoPDto != null)
                {
                    string cfgFile = statsSiteInfoPDto.StatConfigFilePath;
                    if (File.Exists(cfgFile))
                    {
                        var execArgs = new ProcessRunArgs
                        {
                            Arguments = statParams,
                            FilePath = WebStatsExecutablePath
                        };
                        Output os = Execute(execArgs);
                    }
                    else
                    {
                        var execArgs = new ProcessRunArgs
                        {
                            Arguments = statParams,
                            FilePath = WebStatsExecutablePath
                        };
                        Output os = Execute(execArgs);
                    }
                }
                else
                {
                    status = Status.Fail;
                }

                ThreadLogger.Log(statusCode: status == Status.Pass ? StatusCode.Pass : StatusCode.Fail, 
                    summaryMessage: status == Status.Pass ? "Site deleted successfully" : "Site deletion failed", 
                    detailsMessage: status == Status.Pass ? "" : messageSummary);

            }
            catch (Exception ex)
            {
                status = Status.Fail;
                messageSummary = "Site deletion failed";
                // The full exception text goes to UpdateStatus as the details of the failed
                // delete.
                messageDetails = ex.ToString();
                ThreadLogger.Error("Site deletion failed", ex);
            }
            finally
            {
                UpdateStatus(statsPDto, "Delete Site", status, messageSummary, messageDetails);
            }

            return statsPDto.OperationMessage;
        }

        /// <summary>
        /// Validates five request fields and returns null if any is blank or InstanceSiteRemoteId
        /// is 0. Otherwise it writes the SmarterStats config as a side effect. Example: with
        /// SiteDirectory C:\sites\a and SiteDomainName a.com, the report path is
        /// C:\sites\a\&lt;StatsPrefix&gt;_a.com.html. Raw logs match C:\sites\a\ followed by
        /// FolderLog and then *.log.
        /// </summary>
        public override StatSiteInfoPDto GetStatsSiteInfo(WebStatPDto statsPDto)
        {
            long siteRemoteId = statsPDto.InstanceSiteRemoteId;
            string siteDomainName = statsPDto.SiteDomainName;
            string domainName = statsPDto.DomainName;
            string domainDirectory = statsPDto.DomainDirectory;
            string siteDirectory = statsPDto.SiteDirectory;
            long remoteId = statsPDto.RemoteId;

            //Check 
            if (siteRemoteId == 0 || String.IsNullOrWhiteSpace(siteDomainName) || String.IsNullOrWhiteSpace(domainName)
                || String.IsNullOrWhiteSpace(domainDirectory) ||
                String.IsNullOrWhiteSpace(siteDirectory))
            {
                ThreadLogger.Error("Required parameters are missing.");
                return null;
            }

            //Config file name
            string confFile = statsSiteConfigFilesPath(siteDomainName);
            //Generate conf files for smarter stats
            SmarterStatsConfigFile config = new SmarterStatsConfigFile();
            // Joined with literal backslashes, so these paths are Windows style whatever
            // PlatformType is; the three XML config files sit in this folder.
            config.ConfigXmlPath = siteDirectory + @"\" + Constants.FolderLogAnalyser + @"\" + Constants.FolderConfigs;
            config.ConfigFileList = new[] { 
                Path.Combine(config.ConfigXmlPath, "LookupConfig.xml") ,
                            Path.Combine(config.ConfigXmlPath, "PresentationCulture.xml") ,
                            Path.Combine(config.ConfigXmlPath, "PresentationSkin_Default.xml")
            };
            // The temp XML output file path comes from the site domain name, like the config file
            // name above.
            string tempXML = statsSiteConfigTempXmlFile(siteDomainName);
            config.TempConfigXmlOutputFile = tempXML;
            config.WebalyzerReportPath = new[] { siteDirectory + @"\" + StatsPrefix + "_" + siteDomainName + ".html" };
            config.RawLogFilePath = new[] { siteDirectory + @"\" + Constants.FolderLog + "*.log" };
            config.Save(confFile);

            //statConf folder
            string statConfDirectory = domainDirectory + "\\statConfs";

            // StatsSiteId comes from RemoteId; InstanceSiteRemoteId is used only to validate the
            // request.
            var response = new StatSiteInfoPDto
            {
                StatConfigFilePath = confFile,
                StatConfigFolderPath = statConfDirectory,
                StatsSiteId = remoteId
            };

            return response;
        }

        /// <summary>
        /// Runs the executable once with the site arguments. It does not validate the request,
        /// check the Output or call UpdateStatus, so the returned OperationMessage is whatever the
        /// request already held.
        /// </summary>
        public override StatusPDto UpdateSiteStats(WebStatPDto statsPDto)
        {


            //Get site parameters
            var statParams = GetSiteParams(statsPDto);

            var execArgs = new ProcessRunArgs
            {
                Arguments = statParams,
                FilePath = WebStatsExecutablePath
            };
            Output os = Execute(execArgs);
            return statsPDto.OperationMessage;
        }

        #endregion IHCProcessExecutor Members

        #endregion

        #region Constructor

        public SmarterStats()
        {
            // _log takes the web-stats logger from the shared logger manager.
            _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.WebStats);
        }

        #endregion
    }
}
