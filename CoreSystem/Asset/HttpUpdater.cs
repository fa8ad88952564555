/*
 * Checks a remote server for a newer asset version, downloads the changed asset bundles into a
 * temporary folder, then moves them into the loader's local folder. Start fetches config.txt, and
 * ProcessParseChannel resolves the channel's address from it. ProcessCheckVersion then reads
 * version.txt and either fetches the release notes and remote database or only checks the local
 * files. CollectUpdateFileList compares the remote database with the local one to fill the
 * download, delete and move lists. RequestDownloadNewVersionAsset and ProcessNewVersionAsset call
 * each other to fetch one asset at a time, and ProcessUpdateToWork commits the changes and runs
 * validation. Every request goes through the DownloadProcessor coroutine, and Update applies a
 * timeout to the version.txt request only.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using CoreSystem.Assistant;
using CoreSystem.App;
using CoreSystem.Basis;

namespace CoreSystem.Asset
{
	public class HttpUpdater : AssetUpdater
	{
		/// <summary>
		/// Set in Start from AssetManager.loader; every path helper below dereferences it, so Start
		/// must succeed before any other step runs.
		/// </summary>
		protected AssetBundleLoader		loader				=   null;
		/// <summary>
		/// Seconds of game time; Update applies it only to the version.txt request.
		/// </summary>
		protected float					m_ConnectTimeout	= 10.0F;
		protected string				m_PlatformPath		= string.Empty;
		protected string				m_AddressUrl		= string.Empty;
		protected string				m_DatabasePath		= string.Empty;
		protected string				m_VersionPath		= string.Empty;
		protected string				m_TemporaryPath		= string.Empty;
		/// <summary>
		/// Position in m_NewVersionAssetList of the next asset to fetch; the download callbacks
		/// advance it, and TouchCompleted resets it.
		/// </summary>
		protected int					m_NewVersionIndex	=-0;

		/// <summary>
		/// Stays null until the remote database bundle has loaded; while it is set,
		/// CollectUpdateFileList diffs against it and ProcessUpdateToWork installs it into the
		/// loader.
		/// </summary>
		protected AssetBundleDatabase	m_RemoteDatabase	= null;

		protected List<AssetBundleInfo> 			m_NewVersionAssetList	= new List<AssetBundleInfo> ();
		/// <summary>
		/// Pairs of a staged temporary file and its final location, moved in ProcessUpdateToWork.
		/// </summary>
		protected List<FileMoveInfo>				m_TemporaryFileList		= new List<FileMoveInfo> ();
		/// <summary>
		/// Absolute paths of local bundles that no longer appear in the remote database.
		/// </summary>
		protected List<string>						m_DeleteAssetList		= new List<string> ();
		
		/// <summary>
		/// Holds the version.txt request only while it is pending, so that Update can time it out.
		/// </summary>
		protected WWW					m_CheckVersionWWW	=	null;
		protected float					m_CheckVersionTime	= 0.0F;
		/// <summary>
		/// -1 means no validation pass yet; ProcessValidateLocalAsset increments it, and pass 0
		/// behaves differently from later passes.
		/// </summary>
		protected int					m_ValidateTime		=-1;

		public HttpUpdater(string addressURL, string platformPath, float timeout)
		{
			m_AddressUrl		= addressURL;
			m_PlatformPath		= platformPath;
			m_DatabasePath		= AssetBundleDatabase.databasePath;
			m_VersionPath		= "version.txt";
			m_TemporaryPath		= "temporary";
			m_ConnectTimeout    = timeout;


			// The baseline version is whichever of the app and local versions gives the larger
			// version number.
			string appVer	= StringHelper.CorrectVersion(AppStarter.Instance.appVersion);
			string loacVer	= StringHelper.CorrectVersion(AppStarter.Instance.localVersion);
			uint appVerNum	= StringHelper.GetVersionNumber(appVer);
			uint loacVerNum = StringHelper.GetVersionNumber(loacVer);
			newVersionInfo.lastVersion = loacVer;
			if(loacVerNum < appVerNum)
			{
				newVersionInfo.lastVersion = appVer;
			}
		}

		public override	bool		Start()
		{
			loader		= AssetManager.loader as AssetBundleLoader;

			// An empty address, or a loader that is not an AssetBundleLoader, stops the update
			// with a Setting error.
			if(m_AddressUrl == string.Empty || loader == null)
			{
				TouchError(ErrorType.Setting);
				return false;
			}

			// Creates the loader's root folder so that later writes under LocalPath have a parent.
			string dir		= loader.AbsolutePath("");

			if(!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}

			m_ValidateTime = -1;
			TouchStep(ProcessStep.CheckVersion);
			// config.txt is fetched against the address passed to the constructor, before any
			// channel path is added.
			AppInstance.StartCoroutine(DownloadProcessor,new DownloadInfo("config.txt",ProcessParseChannel));

			return true;
		}

		public override	void		BeginDownload()
		{
			RequestDownloadNewVersionAsset();
		}

		public override	void		Update()
		{
			// After completion, a stale request can no longer raise a timeout error.
			if(m_IsCompleted) return;

			if(m_CheckVersionWWW != null)
			{
				// On timeout, the field is cleared as well as disposed; DownloadProcessor sees the
				// null after its yield and drops the result, so ProcessCheckVersion is never
				// called.
				if((Time.time - m_CheckVersionTime) > m_ConnectTimeout)
				{
					m_CheckVersionTime = 0;
					m_CheckVersionWWW.Dispose();
					m_CheckVersionWWW = null;
					TouchError(ErrorType.Connect);
				}
			}
		}

		protected			void		ProcessParseChannel(DownloadInfo downloadInfo,byte[] bytes,AssetBundle bundle)
		{
			if(bytes == null || bytes.Length == 0)
			{
				TouchError(ErrorType.Connect);
				return;
			}

			string content	= Encoding.Default.GetString(bytes);
			// Each non-empty line is read as key=value; lines with no '=' or with '=' first are
			// skipped, and the value keeps any later '=' characters.
			string[] lines	= content.Split(new string[]{"\n","\r\n"} , StringSplitOptions.RemoveEmptyEntries);
			Map<string,string> urlMap = new Map<string, string>();
			foreach(var line in lines)
			{
				var pos = line.IndexOf('=');
				if(pos <= 0)continue;
				string key		= line.Substring(0 , pos);
				string value	= line.Substring(pos + 1);
				urlMap.Add(key,value);
			}

			// The SDK channel picks the entry, and a channel with no entry falls back to the
			// "default" entry.
			string channel = "default";
			if(AppInstance.sdkProxy != null && !string.IsNullOrEmpty(AppInstance.sdkProxy.GetChannel()))
			{
				channel =  AppInstance.sdkProxy.GetChannel();
			}
			string url = string.Empty;
			if(!urlMap.TryGetValue(channel , out url))
			{
				urlMap.TryGetValue("default" , out url);
			}

			if(CoreUtility.CheckIsUrl(url))
			{
				m_AddressUrl = url;
			}
			else
			{
				if(string.IsNullOrEmpty(url))
				{
					url = channel;
				}
				if(string.IsNullOrEmpty(m_PlatformPath))
				{
					m_AddressUrl = PathHelper.AdjustUrl(PathHelper.Combine(m_AddressUrl ,url));
				}
				else
				{
					m_AddressUrl = PathHelper.AdjustUrl(PathHelper.Combine(PathHelper.Combine(m_AddressUrl,m_PlatformPath),url));
				}
			}
			m_ValidateTime = -1;
			TouchStep(ProcessStep.CheckVersion);
			// The resolved address is now used for version.txt, and that request is the one
			// registered for the timeout.
			AppInstance.StartCoroutine(DownloadProcessor,new DownloadInfo(m_VersionPath,ProcessCheckVersion));
		}

		protected			void		ProcessCheckVersion(DownloadInfo downloadInfo,byte[] bytes,AssetBundle bundle)
		{
			if(bytes == null || bytes.Length == 0)
			{
				TouchError(ErrorType.Connect);
				return;
			}
			
			string content	= Encoding.Default.GetString(bytes);
			newVersionInfo.needRedownload = StringHelper.IsNeedRedownload(content);
			newVersionInfo.newVersion = StringHelper.CorrectVersion(content);
			uint lastVer	= StringHelper.GetVersionNumber(newVersionInfo.lastVersion);
			uint newVer		= StringHelper.GetVersionNumber(newVersionInfo.newVersion);
			bool needUpdate = newVer > lastVer;
			// The server's redownload flag only counts when the remote version is actually newer.
			newVersionInfo.needRedownload =		newVersionInfo.needRedownload ? needUpdate : false;

			// With no newer version and a local database present, no remote database is fetched;
			// the local files are hashed against the local database instead (nextValidate true).
			if(needUpdate || !File.Exists(LocalPath(m_DatabasePath)))
			{
				// Release notes for the new version; a failed download is tolerated in
				// ProcessNewVersition.
				AppInstance.StartCoroutine(DownloadProcessor,new DownloadInfo("logs/" + newVersionInfo.newVersion + ".txt" , ProcessNewVersition));		
			}
			else
			{
				TouchStep(ProcessStep.Validate);
				CollectUpdateFileList();
				ProcessNewVersionAssets(true);
			}
		}

		protected			void		ProcessNewVersition(DownloadInfo downloadInfo,byte[] bytes,AssetBundle bundle)
		{
			if(bytes == null || bytes.Length == 0)
			{
				// An empty message lets ProcessNewVersionAssets fill it with the list of assets to
				// fetch.
				newVersionInfo.message  = string.Empty;
			}
			else
			{
				newVersionInfo.message	= Encoding.UTF8.GetString(bytes);
			}

			// Requests the database as a remote bundle so that the handler receives a loaded
			// AssetBundle.
			AppInstance.StartCoroutine(DownloadProcessor,new DownloadInfo(m_DatabasePath,true,true,ProcessRemoteDatabaseAsset));
		}

		/// <summary>
		/// nextValidate is true on the local-check path and false after a remote database arrived;
		/// it decides what an empty download list leads to.
		/// </summary>
		protected			void		ProcessNewVersionAssets(bool nextValidate)
		{
			if(m_NewVersionAssetList.Count != 0)
			{
				if(newVersionInfo.message.Length == 0)
				{
					newVersionInfo.message = "Local asset file missing list: \n\n";
					for(int i = 0 ; i < m_NewVersionAssetList.Count ; ++ i)
					{
						newVersionInfo.message += m_NewVersionAssetList[i].path + "\r\n"; 
					}
				}
				

				TouchStep(ProcessStep.NewVersion);
				// Without auto download, the update waits at the NewVersion step until
				// BeginDownload is called.
				if(isAutoDownload)
				{
					RequestDownloadNewVersionAsset();
				}
			}
			else if(nextValidate)
			{
				// Nothing to fetch while app-bundled assets are in use means there is nothing
				// local to validate.
				if(loader.useAppAsset)
				{
					TouchCompleted();
				}
				else
				{
					TouchStep(ProcessStep.Validate);
					ProcessValidateLocalAsset();
				}
			}
			else
			{
				// An empty list after a remote database still goes through
				// RequestDownloadNewVersionAsset, which starts ProcessUpdateToWork so that
				// deletions and the database swap still happen.
				RequestDownloadNewVersionAsset();
			}
		}
		
		protected			void		ProcessRemoteDatabaseAsset(DownloadInfo downloadInfo,byte[] bytes,AssetBundle bundle)
		{
			if(bytes == null || bytes.Length == 0)
			{
				TouchError(ErrorType.Connect,downloadInfo.path);
				return;
			}

			if(bundle == null)
			{
				TouchError(ErrorType.Data,downloadInfo.path);
				return;
			}

			m_RemoteDatabase = new AssetBundleDatabase((bundle.mainAsset as AssetBundleDatabaseAsset).database);
			if(m_RemoteDatabase == null)
			{
				TouchError(ErrorType.Data,downloadInfo.path);
				return;
			}

			// Emptied first because CollectUpdateFileList re-adds staged files that still match
			// the remote hashes.
			m_TemporaryFileList.Clear();
			CollectUpdateFileList();

			if(m_NewVersionAssetList.Count != 0)
			{
				// The remote database is staged only when there are assets to fetch;
				// ProcessUpdateToWork moves it into place after the bundles.
				string temporaryPath = LocalPath(m_TemporaryPath);
				if(!Directory.Exists(temporaryPath))
				{
					Directory.CreateDirectory(temporaryPath);
				}
				string dbpath = LocalPath(m_TemporaryPath);
				dbpath = PathHelper.Combine(dbpath, m_DatabasePath);
				File.WriteAllBytes(dbpath,bytes);

				m_NewVersionIndex = 0;
			}

			ProcessNewVersionAssets(false);
		}
		
		protected			void		ProcessValidateLocalAsset()
		{
			// Start and ProcessParseChannel reset the counter to -1, so the first call in a run
			// sees 0.
			++m_ValidateTime;
			TouchStep(ProcessStep.PreperData);
			m_NewVersionAssetList.Clear();
			CollectUpdateFileList();

			// On the first pass, any mismatch triggers a remote database fetch and a full update.
			// On later passes, only a missing important asset fails; other mismatches are
			// accepted.
			if(m_ValidateTime == 0)
			{
				if(m_NewVersionAssetList.Count != 0)
				{
					AppInstance.StartCoroutine(DownloadProcessor, new DownloadInfo(m_DatabasePath,true,true,ProcessRemoteDatabaseAsset));
				}
				else
				{
					TouchCompleted();
				}
			}
			else
			{
				bool importantLost = false;
				foreach(var item in m_NewVersionAssetList)
				{
					if(item.important)
					{
						importantLost = true;
						TouchError(ErrorType.Missing , item.path);
						break;
					}
				}

				if(!importantLost)
				{
					TouchCompleted();
				}
			}
		}
		
		protected			void		ProcessNewVersionAsset(DownloadInfo downloadInfo,byte[] bytes,AssetBundle bundle)
		{
			if(bytes == null || bytes.Length == 0)
			{
				// param carries the boxed asset id. A failed optional asset is skipped, while a
				// failed important or unknown asset ends the chain with a Download error.
				AssetBundleInfo abinfo = GetFromList(m_NewVersionAssetList , (int)downloadInfo.param);
				if(abinfo != null && !abinfo.important)
				{
					m_NewVersionIndex ++;
					RequestDownloadNewVersionAsset();
				}
				else
				{
					TouchError(ErrorType.Download,downloadInfo.path);
				}
			}
			else
			{
				try
				{
					string temporaryPath = LocalPath(m_TemporaryPath);
					temporaryPath = PathHelper.Combine(temporaryPath, downloadInfo.path);
					string localFilePath = LocalPath(downloadInfo.path);
					// Refuses any path that resolves outside the temporary or local root folder,
					// for example one containing "..".
					if(!IsInsideFolder(temporaryPath, LocalPath(m_TemporaryPath)) || !IsInsideFolder(localFilePath, LocalPath("")))
					{
						TouchError(ErrorType.Access,downloadInfo.path);
						return;
					}
					string dir = PathHelper.GetDirectory(temporaryPath);
					if(!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}
					File.WriteAllBytes(temporaryPath,bytes);
					// The file stays staged until ProcessUpdateToWork moves it, so a failed update
					// leaves existing local files untouched.
					m_TemporaryFileList.Add(new FileMoveInfo(temporaryPath,localFilePath));
				}
				catch(Exception)
				{
					TouchError(ErrorType.Access,downloadInfo.path);
					return;
				}

				// Progress uses the index before the increment: the third of four assets reports
				// 2/4 = 0.5.
				float downloadValue = (float)m_NewVersionIndex / (float)m_NewVersionAssetList.Count;
				TouchDownload(downloadInfo.path,downloadValue);

				++m_NewVersionIndex;
				RequestDownloadNewVersionAsset();
			}
		}

		/// <summary>
		/// Yields after each delete and move, so the commit is spread across frames.
		/// </summary>
		protected			IEnumerator ProcessUpdateToWork()
		{
			foreach(var item in m_DeleteAssetList)
			{
				try
				{
					File.Delete(item);
				}
				catch (Exception)
				{
					// A failed delete is reported, but the loop goes on to the remaining files.
					TouchError(ErrorType.Access,item);
				}
				
				yield return string.Empty;
			}

			//delete usless from remote , then move temporary asset files to persistent folder
			var temporaryDB = LocalPath(m_TemporaryPath);
			temporaryDB = PathHelper.Combine(temporaryDB, m_DatabasePath);
			if(File.Exists(temporaryDB))
			{
				// Added last, so the database file is replaced only after every bundle move has
				// been attempted.
				m_TemporaryFileList.Add(new FileMoveInfo(temporaryDB,LocalPath(m_DatabasePath)));
			}
			foreach(var fmf in m_TemporaryFileList)
			{
				if(!File.Exists(fmf.src))continue;
				try
				{
					// The existing destination is deleted first, because File.Move throws when the
					// destination exists.
					if(File.Exists(fmf.dst))
					{
						File.Delete(fmf.dst);
					}
					string dir = PathHelper.GetDirectory(fmf.dst);
					if(!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}
					File.Move(fmf.src, fmf.dst);
				}
				catch (Exception)
				{
					TouchError(ErrorType.Access,fmf.dst);
				}

				yield return string.Empty;
			}
			
			// update new version file by write version into.
			var versionFilePath = LocalPath(m_VersionPath);
			// The version file is written even if some moves reported Access errors.
			File.WriteAllText(versionFilePath, newVersionInfo.newVersion);
			
			TouchStep(ProcessStep.Validate);
			// Switches the loader to the downloaded files and its database to the remote one, then
			// validation re-hashes against it.
			if(m_RemoteDatabase != null)
			{
				loader.useAppAsset = false;
				AppStarter.Instance.localVersion = newVersionInfo.newVersion;
				loader.database.Clone(m_RemoteDatabase);
			}
			ProcessValidateLocalAsset();
		}

		protected			void		CollectUpdateFileList()
		{
			// With neither database there is nothing to compare against, so no list is built and
			// the Missing error is raised.
			if(m_RemoteDatabase == null && loader.database == null)
			{
				TouchError(ErrorType.Missing,"Missing local and remote database file.");
				return;
			}
			
			// Works on a copy so that removing matched entries does not change loader.database.
			AssetBundleDatabase localDB = new AssetBundleDatabase(loader.database);
			
			m_NewVersionAssetList.Clear();
			
			if(m_RemoteDatabase != null)
			{
				// For each remote entry, a staged file whose hash matches is queued for moving and
				// skips the download. Otherwise a missing or differing local entry queues the
				// download. Matched local entries are removed from the copy, so what remains
				// afterwards exists only locally.
				foreach(AssetBundleInfo remoteAbInfo in m_RemoteDatabase.assetBundleInfos)
				{
					AssetBundleInfo localAbInfo = null;
					if(localDB != null)
					{
						localAbInfo = localDB.Get(remoteAbInfo.id);
					}
					
					string downloadPath	= ToBundleExt(remoteAbInfo.path);
					string temporaryAbPath = LocalPath(PathHelper.Combine(m_TemporaryPath , downloadPath));
					if(!loader.useAppAsset && File.Exists(temporaryAbPath)
						&& IsInsideFolder(temporaryAbPath, LocalPath(m_TemporaryPath))
						&& IsInsideFolder(LocalPath(downloadPath), LocalPath("")))
					{
						// An asset's version is compared against the MD5 of the file's contents.
						string temporaryVersion = CoreUtility.MD5HashFromFile(temporaryAbPath);
						if(temporaryVersion == remoteAbInfo.version)
						{
							m_TemporaryFileList.Add(new FileMoveInfo(temporaryAbPath , LocalPath(downloadPath)));
							continue;
						}
					}
					if(localAbInfo == null || localAbInfo.version != remoteAbInfo.version)
					{
						if(!IsInList(m_NewVersionAssetList,remoteAbInfo.id))
						{
							m_NewVersionAssetList.Add(remoteAbInfo);
						}
					}
					
					if(localAbInfo != null)
					{
						localDB.assetBundleInfos.Remove(localAbInfo);
					}
				}
				
				if(localDB != null)
				{
					foreach(AssetBundleInfo localAbInfo in localDB.assetBundleInfos)
					{
						// Entries that exist only locally are taken off the download list and, if
						// inside the local root, queued for deletion.
						RemoveFromList(m_NewVersionAssetList, localAbInfo.id);
						string deletePath = LocalPath(localAbInfo.path);
						if(IsInsideFolder(deletePath, LocalPath("")))
						{
							m_DeleteAssetList.Add(deletePath);
						}
					}
					
					localDB.assetBundleInfos.Clear();
					localDB = null;
				}
			}
			else if(!loader.useAppAsset)
			{
				// With no remote database, existing local files whose hash differs are queued
				// again; files that are missing are not added here.
				foreach(AssetBundleInfo localAbInfo in localDB.assetBundleInfos)
				{
					string filePath		= LocalPath(ToBundleExt(localAbInfo.path));
					if(File.Exists(filePath))
					{
						string abVersion = CoreUtility.MD5HashFromFile(filePath);
						if(abVersion != localAbInfo.version && !IsInList(m_NewVersionAssetList,localAbInfo.id))
						{
							m_NewVersionAssetList.Add(localAbInfo);
						}
					}
				}
			}
			
			// The total is the sum of the size fields of the queued assets, not of bytes already
			// downloaded.
			newVersionInfo.totalSize = 0;
			for(int i = 0 ; i < m_NewVersionAssetList.Count ; ++ i)
			{
				AssetBundleInfo item = m_NewVersionAssetList[i];
				newVersionInfo.totalSize += item.size;
			}
		}
		
		protected			void		RequestDownloadNewVersionAsset()
		{
			// Once the index passes the end of the list, the staged files are committed.
			if(m_NewVersionIndex >= m_NewVersionAssetList.Count)
			{
				AppInstance.StartCoroutine(ProcessUpdateToWork);
			}
			else
			{
				AssetBundleInfo abInfo = m_NewVersionAssetList[m_NewVersionIndex];
				string downloadPath = ToBundleExt(abInfo.path);
				
				string localFilePath = LocalPath(abInfo.path);
				// A local file that already matches the expected hash is skipped without a
				// request, and the method calls itself for the next index.
				if(File.Exists(localFilePath))
				{
					string localFileVersion =  CoreUtility.MD5HashFromFile(localFilePath);
					if(abInfo.version == localFileVersion)
					{
						m_NewVersionIndex ++;
						RequestDownloadNewVersionAsset();
						return;
					}
				}
				
				// The id travels as param so that ProcessNewVersionAsset can look up the asset's
				// important flag on failure.
				AppInstance.StartCoroutine(DownloadProcessor,new DownloadInfo(downloadPath, (object)abInfo.id, ProcessNewVersionAsset));
			}
		}
		
		protected			bool		IsInList(List<AssetBundleInfo> list , int id)
		{
			return (GetFromList(list , id) != null);
		}
		
		protected			void		RemoveFromList(List<AssetBundleInfo> list , int id)
		{
			AssetBundleInfo find = GetFromList(list , id);
			if(find != null)
			{
				list.Remove(find);
			}
		}
		
		/// <summary>
		/// Linear search that returns the first entry with the id, or null.
		/// </summary>
		protected			AssetBundleInfo		GetFromList(List<AssetBundleInfo> list , int id)
		{
			foreach(AssetBundleInfo item in list)
			{
				if(item.id == id)
				{
					return item;
				}
			}
			return null;
		}

		protected			string		RemoteUrl(string assetPath)
		{
			return PathHelper.AdjustUrl(PathHelper.Combine(m_AddressUrl, assetPath));
		}
		
		protected			string		LocalUrl(string assetPath)
		{
			return PathHelper.AdjustUrl(loader.AbsoluteUrl(assetPath));
		}
		
		protected			string		LocalPath(string assetPath)
		{
			return PathHelper.AdjustPath(loader.AbsolutePath(assetPath));
		}
		
		protected			string		ToBundleExt(string assetPath)
		{
			return loader.ToBundleExt(assetPath);
		}

		/// <summary>
		/// Compares full paths with a trailing separator added to the folder, so "/d/temporary2/x"
		/// does not count as inside "/d/temporary"; the comparison is ordinal and case-sensitive,
		/// and any path error returns false.
		/// </summary>
		private				bool		IsInsideFolder(string path, string folder)
		{
			try
			{
				string full		= Path.GetFullPath(path);
				string baseDir	= Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				return full.StartsWith(baseDir, StringComparison.Ordinal);
			}
			catch(Exception)
			{
				return false;
			}
		}
		
		protected override	void		TouchCompleted()
		{
			// Removes the staging folder and resets all per-run state before base.TouchCompleted
			// reports completion.
			string temporaryPath = LocalPath(m_TemporaryPath);
			if(Directory.Exists(temporaryPath))
			{
				try
				{
					// Top-level files are deleted first, then the folder recursively; each failure
					// is only logged.
					string[] fileList = Directory.GetFiles(temporaryPath);
					foreach(var file in fileList)
					{
						File.Delete(file);
					}
				}
				catch(Exception e)
				{
					DebugHelper.LogError(e.Message);
				}
				
				try
				{
					Directory.Delete(temporaryPath , true);
				}
				catch(Exception e)
				{
					DebugHelper.LogError(e.Message);
				}
			}
			
			m_NewVersionIndex = 0;
			m_NewVersionAssetList.Clear();
			m_DeleteAssetList.Clear();
			m_TemporaryFileList.Clear();
			m_RemoteDatabase = null;
			
			base.TouchCompleted();
		}

		/// <summary>
		/// Describes one request: remote chooses RemoteUrl or LocalUrl, bundle asks for the
		/// AssetBundle, and param is handed back unchanged to the handler.
		/// </summary>
		protected struct DownloadInfo
		{
			public string path;
			public bool	 remote;
			public bool	 bundle;
			public object param;
			public DownloadHandler handler;

			/// <summary>
			/// Defaults to a remote, non-bundle request with no param.
			/// </summary>
			public DownloadInfo(string path , DownloadHandler handler)
			{
				this.path		= path;
				this.handler	= handler;
				this.remote		= true;
				this.bundle		= false;
				this.param		= null;
			}
			public DownloadInfo(string path,object param , DownloadHandler handler)
			{
				this.path		= path;
				this.handler	= handler;
				this.remote		= true;
				this.bundle		= false;
				this.param		= param;
			}
			public DownloadInfo(string path , bool remote , bool bundle , DownloadHandler handler)
			{
				this.path		= path;
				this.handler	= handler;
				this.remote		= remote;
				this.bundle		= bundle;
				this.param		= null;
			}
			public DownloadInfo(string path, bool remote , bool bundle , object param , DownloadHandler handler)
			{
				this.path		= path;
				this.handler	= handler;
				this.remote		= remote;
				this.bundle		= bundle;
				this.param		= param;
			}
		}

		/// <summary>
		/// Source and destination of a staged file move.
		/// </summary>
		protected struct FileMoveInfo
		{
			public string src;
			public string dst;
			public FileMoveInfo(string src , string dst)
			{
				this.src = src;
				this.dst = dst;
			}
		}
		
		/// <summary>
		/// Gets null bytes and a null bundle when the request failed.
		/// </summary>
		protected delegate void DownloadHandler(DownloadInfo downloadInfo,byte[] bytes,AssetBundle bundle);

		/// <summary>
		/// Runs one WWW request as a coroutine started through AppInstance.StartCoroutine, then
		/// calls the handler in the DownloadInfo.
		/// </summary>
		protected					IEnumerator DownloadProcessor(object param)
		{
			DownloadInfo downloadInfo	= (DownloadInfo)param;
			string downloadPath			= downloadInfo.remote ?		RemoteUrl(downloadInfo.path)		: LocalUrl(downloadInfo.path);
			WWW www						= new WWW(downloadPath);
			
			// Only the version.txt request is registered, so only it is subject to the Update
			// timeout.
			if(downloadInfo.path == m_VersionPath)
			{
				m_CheckVersionWWW	= www;
				m_CheckVersionTime	= Time.time;
			}
			
			yield return www;

			if(downloadInfo.path == m_VersionPath)
			{
				m_CheckVersionTime	= 0;
				// A null field here means Update already timed out and reported the error, so the
				// result is dropped and the handler is not called.
				if(m_CheckVersionWWW == null)
					www = null;
				m_CheckVersionWWW	= null;
			}
			
			if(www != null)
			{
				byte[] bytes		= null;
				AssetBundle bundle	= null;
				
				string error = www.error;
				// On error, bytes stay null and the handler decides whether that is fatal; only
				// non-empty error text is logged.
				if(error == null)
				{
					bytes = www.bytes;
					if(downloadInfo.bundle)
					{
						bundle = www.assetBundle;
					}
				}
				else if(error.Length != 0)
				{
					DebugHelper.LogError(error);
				}
				
				downloadInfo.handler(downloadInfo , bytes , bundle);
				
				// The bundle is unloaded with its assets right after the handler returns, so
				// nothing the handler keeps may rely on the bundle staying loaded.
				if(bundle != null)
				{
					bundle.Unload(true);
				}
			}
		}
	}
}
