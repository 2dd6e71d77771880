/*
 * Manages Webalizer statistics for sites. GetSiteParams is overridden so that, when the request
 * has a log path, it writes a plain-text Webalizer config before the base class builds the
 * arguments. Every operation that fetches arguments therefore writes that file first. Create runs
 * the executable and returns a callback. Delete runs it, waits, then removes the domain's whole
 * statConfs folder. UpdateSiteStats pulls the config path out of the arguments and reruns the
 * executable until a run succeeds. GetStatsSiteInfo only computes paths, and each operation
 * records its result with UpdateStatus and returns the request's OperationMessage.
 */
using System;
using System.IO;
using System.Threading;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.Shared;

namespace BRARENEX.Worker.WebServer.Stats
{
    public class Webalizer : WebStatsBase
    {
        #region APIs

        #region IHCProcessExecutor Members


        /// <summary>
        /// Same validation and result handling as the SmarterStats create. It returns null without
        /// a status when GetStatsSiteInfo rejects the request, and records Fail after an exception.
        /// </summary>
        public override StatusPDto CreateStatsSite(WebStatPDto statsPDto)
        {
            try
            {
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

                var statsSiteInfoPDto = GetStatsSiteInfo(statsPDto);
                if (statsSiteInfoPDto != null)
                {
                    string confFile = statsSiteInfoPDto.StatConfigFilePath;
                    string confFolder = statsSiteInfoPDto.StatConfigFolderPath;
                    long remoteId = statsSiteInfoPDto.StatsSiteId;
                    
                    // CreateDirectory does nothing for a folder that already exists, so no
                    // existence check is needed before it.
                    Directory.CreateDirectory(confFolder);

                    var execArgs = new ProcessRunArgs
                    {
                        Arguments = statParams,
                        FilePath = WebStatsExecutablePath,
                    };

                    Output os = Execute(execArgs);
                    // A null Output is not a failure; only an Output reporting a response error
                    // fails the create.
                    if (os != null && os.IsResponseError())
                    {
                        UpdateStatus(statsPDto, "Create Site", Status.Fail, "Site creation failed.", os.ResponseStatusMessage);
                        return statsPDto.OperationMessage;
                    }
                    
                    // The callback carries the config file path and stats site id to UpdateStatus
                    // with the Pass result.
                    TaskICallback callback = TaskICallback.CreateInstance();
                    callback.ConformationFile = confFile;
                    callback.RemoteId = remoteId;
                    UpdateStatus(statsPDto, "Create Site", Status.Pass, "Site created successfully", "", callback);
                    return statsPDto.OperationMessage;
                }
                // Null means GetStatsSiteInfo found a required field missing, so no status was
                // recorded.
                return null;
            }
            catch (Exception ex)
            {
                ThreadLogger.Error("Site creation failed.", ex);
            }
            // Reached only after an exception in the try block.
            UpdateStatus(statsPDto, "Create Site", Status.Fail, "Site creation failed.");
            return statsPDto.OperationMessage;
        }


        /// <summary>
        /// Runs the executable only when the domain's statConfs folder exists, then deletes that
        /// folder recursively. A run that reports an error sets Fail, but the folder is still
        /// deleted. A missing folder or a rejected request fails without running anything, and the
        /// finally block records the status on every path.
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
                    string folder = statsSiteInfoPDto.StatConfigFolderPath;
                    if (Directory.Exists(folder))
                    {
                        var execArgs = new ProcessRunArgs
                        {
                            Arguments = statParams,
                            FilePath = WebStatsExecutablePath
                        };

                        Output os = Execute(execArgs);
                        if (os != null && os.IsResponseError())
                        {
                            status = Status.Fail;
                        }
                        // The wait of RestartSleepInterval separates the analyzer run from the
                        // recursive delete below.
                        Thread.Sleep(WebHelper.RestartSleepInterval);

                        // Recursive delete removes the whole statConfs folder for the domain,
                        // including every statConfs/<SiteDomainName> output folder that
                        // GetSiteParams created under it.
                        Directory.Delete(folder, true);
                    }
                    else
                    {
                        status = Status.Fail;
                        messageSummary = "Site folder '" + folder + "' does not exist";
                    }
                }
                else
                {
                    status = Status.Fail;
                }

                // On failure the logged details are messageSummary, which carries the
                // missing-folder text when that case applied.
                ThreadLogger.Log(statusCode: status == Status.Pass ? StatusCode.Pass : StatusCode.Fail, 
                    summaryMessage: status == Status.Pass ? "Site deleted successfully" : "Site deletion failed", 
                    detailsMessage: status == Status.Pass ? "" : messageSummary);

            }
            catch (Exception ex)
            {
                status = Status.Fail;
                messageSummary = "Site deletion failed";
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
        /// Computes paths only and writes nothing. Example: SiteDirectory C:\sites\a and
        /// SiteDomainName a.com give C:\sites\a\&lt;StatsPrefix&gt;-a.com followed by
        /// FileExtentionConfig. The statConfs folder path keeps its backslash here; GetSiteParams
        /// converts it.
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
            string confFile = siteDirectory + "\\" + StatsPrefix + "-" + siteDomainName + Constants.FileExtentionConfig;
            // On Unix or Unsupported, every backslash becomes a slash, including any inside
            // SiteDirectory; for example /srv/a\<StatsPrefix>-a.com becomes
            // /srv/a/<StatsPrefix>-a.com.
            if (PlatformType == WorkerPlatformType.Unix || PlatformType == WorkerPlatformType.Unsupported)
            {
                confFile = confFile.Replace("\\", "/");
            }

            //statConf folder
            string statConfDirectory = domainDirectory + "\\statConfs";

            var response = new StatSiteInfoPDto
            {
                StatConfigFilePath = confFile,
                StatConfigFolderPath = statConfDirectory,
                StatsSiteId = remoteId
            };

            return response;
        }

        /// <summary>
        /// Loops until the analyzer run succeeds; after 11 failed runs Execute starts no new process
        /// and throws, which ends the loop as a failure.
        /// </summary>
        public override StatusPDto UpdateSiteStats(WebStatPDto statsPDto)
        {
            // Each outcome sets status and messages that the finally block hands to UpdateStatus,
            // whether the method ends normally or by exception.
            string status = Status.Pass;
            string messageSummary = "";
            string messageDetails = "";
            try
            {

                //Get site parameters
                var statParams = GetSiteParams(statsPDto);
                //get path of config file in params

                if (statParams.StartsWith(FormatArgument(Constants.ArgumentTypeWebStatConfigPath,""))) //Will start with "cfgfile=path"
                {
                    // Strips the argument down to a bare path by removing every "-f", double quote
                    // and space, then the cfgfile= key. For example, cfgfile="/srv/a/x.conf"
                    // becomes /srv/a/x.conf.
                    statParams = statParams.Replace("-f", "");
                    statParams = statParams.Replace("\"", "");
                    statParams = statParams.Replace(" ", "");
                    statParams = statParams.Replace("cfgfile=", ""); //Now we will get file path for updation
                    string confFile = statParams;
                    ThreadLogger.Log("In webalizer file with path extracted is: ");
                    ThreadLogger.Log(confFile);
                    if (File.Exists(confFile))
                    {
                        // The argument is rebuilt from the cleaned path, so the executable gets it
                        // in FormatArgument's format again.
                        statParams = FormatArgument(Constants.ArgumentTypeWebStatConfigPath, confFile);
                        ThreadLogger.Log("adding statConfig path arguments sucessfully");
                        ThreadLogger.Log(statParams);
                        // HostWebAPIConstants is passed only on this update run; create and delete
                        // build ProcessRunArgs without it.
                        var execArgs = new ProcessRunArgs
                        {
                            Arguments = statParams,
                            FilePath = WebStatsExecutablePath,
                            HostwebAPIConstants = statsPDto.HostWebAPIConstants
                        };
                        // Each pass first resets status to Fail. Only a non-null Output with no
                        // response error sets Pass and clears inprocess. The same execArgs object
                        // is passed on every pass, and its RetryCount is what the logs report.
                        int inprocess = 1;
                        while (inprocess == 1)
                        {
                            status = Status.Fail;
                            Output os = Execute(execArgs);
                            ThreadLogger.Log("Process failed for " + ((int)execArgs.RetryCount).ToString() + " time");
                            // At 11 failed runs Execute starts no more processes: the next call throws.
                            ThreadLogger.Log((int)execArgs.RetryCount == 11 ? "webalizer process failed no more process started" : "Trying to run new process instance");
                            if (os != null && !os.IsResponseError())
                            {
                                inprocess = 0;
                                status = Status.Pass; //if not passed we will retry again
                            }
                            // The wait also follows the successful pass, before the loop condition
                            // is checked.
                            Thread.Sleep(WebHelper.RestartSleepInterval);
                        }
                    }
                    else
                    {
                        // The cleaned path does not point to an existing file, so the analyzer is
                        // not run.
                        status = Status.Fail;
                        messageSummary = "No statconfig file found";
                        messageDetails = "No statconfig file found";
                    }


                }
                else
                {
                    // The arguments did not begin with the config-path key, so there is no config
                    // path to update from.
                    ThreadLogger.Error("No config file detected for updating statistics");
                    status = Status.Fail;
                    messageSummary = "Site update stats failed";
                    messageDetails = "No file";
                }

                // Unlike delete, the logged details here are messageDetails.
                ThreadLogger.Log(statusCode: status == Status.Pass ? StatusCode.Pass : StatusCode.Fail,
                    summaryMessage: status == Status.Pass ? "Site stats updated successfully" : "Site update stats failed",
                    detailsMessage: status == Status.Pass ? "" : messageDetails);

            }
            catch (Exception ex)
            {
                status = Status.Fail;
                messageSummary = "Site update stats failed";
                messageDetails = ex.ToString();
                ThreadLogger.Error("Site update stats failed", ex);

            }
            finally
            {
                UpdateStatus(statsPDto, "Update Site Status", status, messageSummary, messageDetails);
            }

            return statsPDto.OperationMessage;
        }

        /// <summary>
        /// Writes the site's webalizer configuration before giving its path: the log (LogPath), the
        /// site name and the report folder statConfs/&lt;SiteDomainName&gt;, which DeleteStatsSite removes.
        /// </summary>
        protected override string GetSiteParams(WebStatPDto statsPDto)
        {
            // The config file is written only when GetStatsSiteInfo accepts the request and
            // LogPath is not blank.
            var statsSiteInfoPDto = GetStatsSiteInfo(statsPDto);
            if (statsSiteInfoPDto != null && !String.IsNullOrWhiteSpace(statsPDto.LogPath))
            {
                // Example on Unix: DomainDirectory /srv/dom yields /srv/dom\statConfs. The Replace
                // turns it into /srv/dom/statConfs, and Path.Combine with a.com gives
                // /srv/dom/statConfs/a.com.
                string outputDirectory = Path.Combine(statsSiteInfoPDto.StatConfigFolderPath.Replace("\\", "/"), statsPDto.SiteDomainName);
                Directory.CreateDirectory(outputDirectory);
                // The config file's parent folder is created too, so WriteAllText does not fail on
                // a missing directory.
                Directory.CreateDirectory(Path.GetDirectoryName(statsSiteInfoPDto.StatConfigFilePath));
                // WriteAllText replaces any existing file, so create, delete and update each
                // rewrite the config with LogFile, OutputDir, HostName and Quiet lines.
                File.WriteAllText(statsSiteInfoPDto.StatConfigFilePath, "LogFile " + statsPDto.LogPath + "\nOutputDir " + outputDirectory +
                    "\nHostName " + statsPDto.SiteDomainName + "\nQuiet yes\n");
            }
            // The arguments come from the base class even when no file was written.
            return base.GetSiteParams(statsPDto);
        }

        #endregion IHCProcessExecutor Members

        #endregion

        #region Constructor

        public Webalizer()
        {
            // _log takes the web-stats logger from the shared logger manager.
            _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.WebStats);
        }

        #endregion

    }
}
