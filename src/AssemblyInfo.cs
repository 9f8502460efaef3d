using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 어셈블리의 일반 정보는 다음 특성 집합을 통해 제어됩니다.
// 어셈블리와 관련된 정보를 수정하려면 
// 이 특성 값을 변경하십시오.
[assembly: AssemblyTitle("CSM94D")]
[assembly: AssemblyDescription("PLC CSM94D Protocol")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Northwind Controls Inc.")]
[assembly: AssemblyProduct("CSM94D")]
[assembly: AssemblyCopyright("Copyright ©  2023, Jiwoo Han (jiwoo.han@mail.example)")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible을 false로 설정하면 이 어셈블리의 형식이 COM 구성 요소에 
// 표시되지 않습니다. COM에서 이 어셈블리의 형식에 액세스하려면 
// ComVisible 특성을 true로 설정합니다.
[assembly: ComVisible(false)]

// 이 프로젝트가 COM에 노출되는 경우 다음 GUID는 typelib의 ID를 나타냅니다.
[assembly: Guid("6f23a672-f807-4fae-a1a3-3c471a1f7242")]

// 어셈블리의 버전 정보는 다음 네 가지 값으로 구성됩니다.
//
//      주 버전
//      부 버전 
//      빌드 번호
//      수정 버전
//
[assembly: AssemblyVersion("1.0.0.12")]
[assembly: AssemblyFileVersion("1.0.0.12")]

[assembly: NeutralResourcesLanguage("ko-kr")]
[assembly: InternalsVisibleTo("Tests")]
