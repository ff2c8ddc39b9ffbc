/*
 * Builds absolute paths for a long series of script files with the .zs extension, all in the
 * folder of the assembly that holds this code. Each field joins that folder, a backslash and a
 * fixed file name, so every path shares one folder and differs only in its name. The fields are
 * public, static and writable. Nothing here opens or checks the files, so each path is only a
 * string until some reader uses it.
 */
using System.Reflection;
using System.IO;

namespace VallaFen.Database
{
    /// <summary>
    /// Holds only static string fields. Their initializers run in the order written, no later than
    /// the first read of any of them. If one throws, for instance when the assembly location can't
    /// be turned into a folder, the type fails to initialize and every field becomes unreadable,
    /// not just that one.
    /// </summary>
    public class ScriptInfo
    {
        /// <summary>
        /// GetDirectoryName returns the folder without a trailing separator, so the literal
        /// backslash is needed. For an assembly at C:\App\Lib.dll it gives C:\App, and the field
        /// becomes C:\App\nd1.zs; without the backslash it would be C:\Appnd1.zs. The path is
        /// joined by plain concatenation, not Path.Combine, so it always uses the Windows
        /// separator.
        /// </summary>
        public static string nDochazka_v1_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\nd1.zs";
        /// <summary>
        /// The nDochazka fields run from v1 to v3 with file names nd1 to nd3, so the number in the
        /// field name and in the file name agree for all three.
        /// </summary>
        public static string nDochazka_v2_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\nd2.zs";
        public static string nDochazka_v3_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\nd3.zs";
        /// <summary>
        /// Here the numbering diverges. The administrator v3 field points at op1.zs, and v4 and v5
        /// point at nv1.zs and nv2.zs, so for these three the version in the field name can't be
        /// used to work out the file name.
        /// </summary>
        public static string nAdministrator_v3_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\op1.zs";
        public static string nAdministrator_v4_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\nv1.zs";
        public static string nAdministrator_v5_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\nv2.zs";
        /// <summary>
        /// From v6 on, each administrator file name is na followed by the same number as in the
        /// field name, so v6 reads na6.zs and v87 reads na87.zs.
        /// </summary>
        public static string nAdministrator_v6_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na6.zs";
        public static string nAdministrator_v7_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na7.zs";
        public static string nAdministrator_v8_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na8.zs";
        public static string nAdministrator_v9_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na9.zs";
        public static string nAdministrator_v10_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na10.zs";

        /// <summary>
        /// Each initializer repeats the Assembly and Path calls instead of reusing one stored
        /// folder. They all yield the same folder, so moving the scripts elsewhere means changing
        /// every line in the same way.
        /// </summary>
        public static string nAdministrator_v11_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na11.zs";
        public static string nAdministrator_v12_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na12.zs";
        public static string nAdministrator_v13_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na13.zs";
        public static string nAdministrator_v14_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na14.zs";
        public static string nAdministrator_v15_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na15.zs";
        public static string nAdministrator_v16_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na16.zs";
        public static string nAdministrator_v17_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na17.zs";
        public static string nAdministrator_v18_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na18.zs";
        public static string nAdministrator_v19_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na19.zs";
        public static string nAdministrator_v20_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na20.zs";

        /// <summary>
        /// The fields are not readonly, so code elsewhere may overwrite a path at run time, and
        /// later readers then get the new value instead of the assembly-folder default.
        /// </summary>
        public static string nAdministrator_v21_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na21.zs";
        public static string nAdministrator_v22_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na22.zs";
        public static string nAdministrator_v23_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na23.zs";
        public static string nAdministrator_v24_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na24.zs";
        public static string nAdministrator_v25_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na25.zs";
        public static string nAdministrator_v26_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na26.zs";
        public static string nAdministrator_v27_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na27.zs";
        public static string nAdministrator_v28_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na28.zs";
        public static string nAdministrator_v29_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na29.zs";
        public static string nAdministrator_v30_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na30.zs";

        /// <summary>
        /// No field checks that its file exists. A missing file only shows when a reader opens the
        /// path; ScriptLoader.LoadScript, for one, throws FileNotFoundException for a path that
        /// doesn't exist.
        /// </summary>
        public static string nAdministrator_v31_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na31.zs";
        public static string nAdministrator_v32_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na32.zs";
        public static string nAdministrator_v33_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na33.zs";
        public static string nAdministrator_v34_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na34.zs";
        public static string nAdministrator_v35_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na35.zs";
        public static string nAdministrator_v36_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na36.zs";
        public static string nAdministrator_v37_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na37.zs";
        public static string nAdministrator_v38_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na38.zs";
        public static string nAdministrator_v39_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na39.zs";
        public static string nAdministrator_v40_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na40.zs";

        public static string nAdministrator_v41_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na41.zs";
        public static string nAdministrator_v42_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na42.zs";
        public static string nAdministrator_v43_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na43.zs";
        public static string nAdministrator_v44_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na44.zs";
        public static string nAdministrator_v45_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na45.zs";
        public static string nAdministrator_v46_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na46.zs";
        public static string nAdministrator_v47_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na47.zs";
        public static string nAdministrator_v48_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na48.zs";
        public static string nAdministrator_v49_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na49.zs";
        public static string nAdministrator_v50_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na50.zs";

        /// <summary>
        /// The administrator series runs from v3 to v87 without gaps, one field per number, each
        /// built the same way. Another number would follow the same pattern of field name and file
        /// name.
        /// </summary>
        public static string nAdministrator_v51_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na51.zs";
        public static string nAdministrator_v52_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na52.zs";
        public static string nAdministrator_v53_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na53.zs";
        public static string nAdministrator_v54_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na54.zs";
        public static string nAdministrator_v55_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na55.zs";
        public static string nAdministrator_v56_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na56.zs";
        public static string nAdministrator_v57_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na57.zs";
        public static string nAdministrator_v58_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na58.zs";
        public static string nAdministrator_v59_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na59.zs";
        public static string nAdministrator_v60_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na60.zs";

        public static string nAdministrator_v61_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na61.zs";
        public static string nAdministrator_v62_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na62.zs";
        public static string nAdministrator_v63_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na63.zs";
        public static string nAdministrator_v64_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na64.zs";
        public static string nAdministrator_v65_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na65.zs";
        public static string nAdministrator_v66_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na66.zs";
        public static string nAdministrator_v67_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na67.zs";
        public static string nAdministrator_v68_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na68.zs";
        public static string nAdministrator_v69_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na69.zs";
        public static string nAdministrator_v70_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na70.zs";

        public static string nAdministrator_v71_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na71.zs";
        public static string nAdministrator_v72_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na72.zs";
        public static string nAdministrator_v73_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na73.zs";
        public static string nAdministrator_v74_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na74.zs";
        public static string nAdministrator_v75_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na75.zs";
        public static string nAdministrator_v76_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na76.zs";
        public static string nAdministrator_v77_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na77.zs";
        public static string nAdministrator_v78_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na78.zs";
        public static string nAdministrator_v79_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na79.zs";
        public static string nAdministrator_v80_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na80.zs";

        public static string nAdministrator_v81_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na81.zs";
        public static string nAdministrator_v82_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na82.zs";
        public static string nAdministrator_v83_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na83.zs";
        public static string nAdministrator_v84_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na84.zs";
        public static string nAdministrator_v85_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na85.zs";
        public static string nAdministrator_v86_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na86.zs";
        /// <summary>
        /// v87 is the last numbered administrator field. The field below breaks the pattern, using
        /// the prefix sp instead of na and s01 instead of a version.
        /// </summary>
        public static string nAdministrator_v87_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\na87.zs";



        /// <summary>
        /// Differs from the versioned fields in its name and in its file prefix, sp01.zs, but it is
        /// built the same way and in the same assembly folder.
        /// </summary>
        public static string nAdministrator_s01_CreateFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\sp01.zs";

    }
}
