// Stands in for Google.Apis.Drive.v3: the Drive service, its files and permissions, against a Drive kept in memory
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Apis.Services;

namespace Google.Apis.Drive.v3.Data
{
    public class File
    {
        public string Id { get; set; }
        public string Kind { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public string Description { get; set; }
        public IList<string> Parents { get; set; }
        public string WebContentLink { get; set; }
        public string WebViewLink { get; set; }
    }

    public class FileList
    {
        public IList<File> Files { get; set; }
        public string NextPageToken { get; set; }
    }

    public class Permission
    {
        public string Type { get; set; }
        public string Role { get; set; }
    }
}

namespace Google.Apis.Drive.v3
{
    using Google.Apis.Drive.v3.Data;

    /// <summary>
    /// The Drive: files with their content and permissions
    /// </summary>
    internal static class DriveInMemory
    {
        internal static readonly List<File> Files = new List<File>();
        internal static readonly Dictionary<string, byte[]> Contents = new Dictionary<string, byte[]>();
        internal static readonly Dictionary<string, List<Permission>> Permissions = new Dictionary<string, List<Permission>>();

        internal static File Add(File metadata, byte[] content)
        {
            lock (Files)
            {
                if (metadata.Parents != null && metadata.Parents.Any(parent => Files.All(f => f.Id != parent)))
                {
                    throw new GoogleApiException("Drive", "File not found: " + metadata.Parents.First(parent => Files.All(f => f.Id != parent)) + ".");
                }
                string id = Guid.NewGuid().ToString("N");
                File file = new File
                {
                    Id = id,
                    Kind = "drive#file",
                    Name = metadata.Name,
                    MimeType = metadata.MimeType,
                    Description = metadata.Description,
                    Parents = metadata.Parents?.ToList(),
                    WebViewLink = "https://drive.google.com/file/d/" + id + "/view",
                    WebContentLink = content == null ? null : "https://drive.google.com/uc?id=" + id + "&export=download"
                };
                Files.Add(file);
                if (content != null)
                {
                    Contents[id] = content;
                }
                return file;
            }
        }
    }

    public class DriveService
    {
        /// <summary>
        /// The initializer is ignored, so no credentials are read and no request goes over the
        /// network; the library's DriveService uses the initializer to authorise and send each
        /// call.
        /// </summary>
        public DriveService(BaseClientService.Initializer initializer)
        {
            this.Files = new FilesResource();
            this.Permissions = new PermissionsResource();
        }

        public FilesResource Files { get; }
        public PermissionsResource Permissions { get; }

        public static class Scope
        {
            public const string Drive = "https://www.googleapis.com/auth/drive";
        }
    }

    public class FilesResource
    {
        private const int PageSize = 100;

        public CreateRequest Create(File body)
        {
            return new CreateRequest(body);
        }

        public CreateMediaUpload Create(File body, Stream stream, string contentType)
        {
            return new CreateMediaUpload(body, stream, contentType);
        }

        public ListRequest List()
        {
            return new ListRequest();
        }

        public class CreateRequest
        {
            private readonly File body;

            internal CreateRequest(File body)
            {
                this.body = body;
            }

            public string Fields { get; set; }

            /// <summary>
            /// The whole stored file is returned, whatever Fields says; Drive itself returns only
            /// the fields asked for, or id, name, mimeType and kind by default.
            /// </summary>
            public File Execute()
            {
                return DriveInMemory.Add(this.body, null);
            }
        }

        public class CreateMediaUpload
        {
            private readonly File body;
            private readonly Stream stream;

            internal CreateMediaUpload(File body, Stream stream, string contentType)
            {
                this.body = body;
                this.stream = stream;
                this.body.MimeType = this.body.MimeType ?? contentType;
            }

            public string Fields { get; set; }
            public string OauthToken { get; set; }

            /// <summary>
            /// The file as stored, once Upload has run
            /// </summary>
            public File ResponseBody { get; private set; }

            /// <summary>
            /// Errors such as a missing parent are thrown from here; the library's Upload instead
            /// returns an IUploadProgress whose Status and Exception report them.
            /// </summary>
            public void Upload()
            {
                using (MemoryStream content = new MemoryStream())
                {
                    this.stream.CopyTo(content);
                    this.ResponseBody = DriveInMemory.Add(this.body, content.ToArray());
                }
            }
        }

        /// <summary>
        /// The files, a page of them at a time; Q is not applied: every file is listed
        /// </summary>
        public class ListRequest
        {
            internal ListRequest()
            {
            }

            public string OauthToken { get; set; }
            public string Q { get; set; }
            public string Spaces { get; set; }
            public string Fields { get; set; }
            public string PageToken { get; set; }

            public FileList Execute()
            {
                // The page token is a plain start offset into the Drive's file list, unlike
                // Drive's opaque tokens; Spaces and Fields are ignored.
                int start = string.IsNullOrEmpty(this.PageToken) ? 0 : int.Parse(this.PageToken);
                lock (DriveInMemory.Files)
                {
                    List<File> page = DriveInMemory.Files.Skip(start).Take(PageSize).ToList();
                    return new FileList
                    {
                        Files = page,
                        NextPageToken = start + PageSize < DriveInMemory.Files.Count ? (start + PageSize).ToString() : null
                    };
                }
            }
        }
    }

    public class PermissionsResource
    {
        public CreateRequest Create(Permission body, string fileId)
        {
            return new CreateRequest(body, fileId);
        }

        public class CreateRequest
        {
            private readonly Permission body;
            private readonly string fileId;

            internal CreateRequest(Permission body, string fileId)
            {
                this.body = body;
                this.fileId = fileId;
            }

            public Permission Execute()
            {
                lock (DriveInMemory.Files)
                {
                    if (DriveInMemory.Files.All(f => f.Id != this.fileId))
                    {
                        throw new GoogleApiException("Drive", "File not found: " + this.fileId + ".");
                    }
                    if (!DriveInMemory.Permissions.TryGetValue(this.fileId, out List<Permission> permissions))
                    {
                        permissions = DriveInMemory.Permissions[this.fileId] = new List<Permission>();
                    }
                    Permission permission = new Permission { Type = this.body.Type, Role = this.body.Role };
                    permissions.Add(permission);
                    return permission;
                }
            }
        }
    }
}
