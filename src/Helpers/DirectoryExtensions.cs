/*
 * Copies a directory tree into a target directory, file by file and then subdirectory by
 * subdirectory. It overwrites existing files, and it logs and skips any file that fails to copy.
 */
using System;
using System.IO;

namespace Prise_de_commande_PRIVIVAN.Helpers
{
  static class DirectoryExtensions
  {
    public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
    {
      // The target is created first so the file copies below have somewhere to land.
      if (!Directory.Exists(target.FullName))
        Directory.CreateDirectory(target.FullName);

      foreach (FileInfo fi in source.GetFiles())
      {
        try
        {
          // Passing true overwrites a file of the same name already in the target.
          fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
        }
        catch (Exception ex)
        {
          Logger.Log(ex);
        }
      }

      foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
      {
        // CreateSubdirectory also returns an existing subdirectory, so copying into a partly
        // filled tree merges into it.
        DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
        CopyAll(diSourceSubDir, nextTargetSubDir);
      }
    }
  }
}
