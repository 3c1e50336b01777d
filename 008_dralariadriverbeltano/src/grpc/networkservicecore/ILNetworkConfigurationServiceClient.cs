#pragma warning disable CS1584, CS1658, 0419, 1573, 1591, 0168, 8618, 8600, 8602, 8603, CS8604, 8625, 8999, CA2007
namespace dralaria.driver.beltano.grpc.networkservicecore
{
    public static partial class ILNetworkConfigurationService
    {
        [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
        public partial class ILNetworkConfigurationServiceClient : Grpc.Core.ClientBase<ILNetworkConfigurationServiceClient>
        {
            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelResponse RemoveAcsAccessLevel(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveAcsAccessLevel(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelResponse RemoveAcsAccessLevel(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_RemoveAcsAccessLevel, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelResponse> RemoveAcsAccessLevelAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveAcsAccessLevelAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelResponse> RemoveAcsAccessLevelAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessLevelRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_RemoveAcsAccessLevel, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointResponse AddAcsAccessPoint(global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAcsAccessPoint(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointResponse AddAcsAccessPoint(global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_AddAcsAccessPoint, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointResponse> AddAcsAccessPointAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAcsAccessPointAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointResponse> AddAcsAccessPointAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAcsAccessPointRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_AddAcsAccessPoint, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointResponse SaveAcsAccessPoint(global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.SaveAcsAccessPoint(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointResponse SaveAcsAccessPoint(global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_SaveAcsAccessPoint, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointResponse> SaveAcsAccessPointAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.SaveAcsAccessPointAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointResponse> SaveAcsAccessPointAsync(global::dralaria.driver.beltano.grpc.networkservicecore.SaveAcsAccessPointRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_SaveAcsAccessPoint, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointResponse RemoveAcsAccessPoint(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveAcsAccessPoint(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointResponse RemoveAcsAccessPoint(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_RemoveAcsAccessPoint, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointResponse> RemoveAcsAccessPointAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveAcsAccessPointAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointResponse> RemoveAcsAccessPointAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAcsAccessPointRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_RemoveAcsAccessPoint, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverResponse ReplaceAccessPointDriver(global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.ReplaceAccessPointDriver(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverResponse ReplaceAccessPointDriver(global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_ReplaceAccessPointDriver, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverResponse> ReplaceAccessPointDriverAsync(global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.ReplaceAccessPointDriverAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverResponse> ReplaceAccessPointDriverAsync(global::dralaria.driver.beltano.grpc.networkservicecore.ReplaceAccessPointDriverRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_ReplaceAccessPointDriver, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupResponse AddEmployeesToSecurityGroup(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddEmployeesToSecurityGroup(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupResponse AddEmployeesToSecurityGroup(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_AddEmployeesToSecurityGroup, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupResponse> AddEmployeesToSecurityGroupAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddEmployeesToSecurityGroupAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupResponse> AddEmployeesToSecurityGroupAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddEmployeesToSecurityGroupRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_AddEmployeesToSecurityGroup, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupResponse RemoveEmployeesToSecurityGroup(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveEmployeesToSecurityGroup(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupResponse RemoveEmployeesToSecurityGroup(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_RemoveEmployeesToSecurityGroup, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupResponse> RemoveEmployeesToSecurityGroupAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveEmployeesToSecurityGroupAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupResponse> RemoveEmployeesToSecurityGroupAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveEmployeesToSecurityGroupRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_RemoveEmployeesToSecurityGroup, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodResponse AddAccessLevelsToEmployeeWithPeriod(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeWithPeriod(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodResponse AddAccessLevelsToEmployeeWithPeriod(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_AddAccessLevelsToEmployeeWithPeriod, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodResponse> AddAccessLevelsToEmployeeWithPeriodAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeWithPeriodAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodResponse> AddAccessLevelsToEmployeeWithPeriodAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeWithPeriodRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_AddAccessLevelsToEmployeeWithPeriod, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodResponse AddAccessLevelsToEmployeeGroupWithPeriod(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeGroupWithPeriod(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodResponse AddAccessLevelsToEmployeeGroupWithPeriod(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_AddAccessLevelsToEmployeeGroupWithPeriod, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodResponse> AddAccessLevelsToEmployeeGroupWithPeriodAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeGroupWithPeriodAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodResponse> AddAccessLevelsToEmployeeGroupWithPeriodAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupWithPeriodRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_AddAccessLevelsToEmployeeGroupWithPeriod, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeResponse AddAccessLevelsToEmployee(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployee(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeResponse AddAccessLevelsToEmployee(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_AddAccessLevelsToEmployee, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeResponse> AddAccessLevelsToEmployeeAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeResponse> AddAccessLevelsToEmployeeAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_AddAccessLevelsToEmployee, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupResponse AddAccessLevelsToEmployeeGroup(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeGroup(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupResponse AddAccessLevelsToEmployeeGroup(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_AddAccessLevelsToEmployeeGroup, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupResponse> AddAccessLevelsToEmployeeGroupAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeGroupAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupResponse> AddAccessLevelsToEmployeeGroupAsync(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeGroupRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_AddAccessLevelsToEmployeeGroup, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceResponse RemoveAccessLevelsFromEmployeeForce(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveAccessLevelsFromEmployeeForce(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceResponse RemoveAccessLevelsFromEmployeeForce(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.BlockingUnaryCall(__Method_RemoveAccessLevelsFromEmployeeForce, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceResponse> RemoveAccessLevelsFromEmployeeForceAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.RemoveAccessLevelsFromEmployeeForceAsync(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual Grpc.Core.AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceResponse> RemoveAccessLevelsFromEmployeeForceAsync(global::dralaria.driver.beltano.grpc.networkservicecore.RemoveAccessLevelsFromEmployeeForceRequest request, Grpc.Core.CallOptions options)
            {
                return this.CallInvoker.AsyncUnaryCall(__Method_RemoveAccessLevelsFromEmployeeForce, null, options, request);
            }

            [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
            public virtual global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeForceResponse AddAccessLevelsToEmployeeForce(global::dralaria.driver.beltano.grpc.networkservicecore.AddAccessLevelsToEmployeeForceRequest request, Grpc.Core.Metadata? headers = default, DateTime? deadline = default, System.Threading.CancellationToken cancellationToken = default)
            {
                return this.AddAccessLevelsToEmployeeForce(request, new Grpc.Core.CallOptions(headers, deadline, cancellationToken));
            }
        }
    }
}
#pragma warning restore CS1584, CS1658, 0419, 1573, 1591, 0168, 8618, 8600, 8602, 8603, CS8604, 8625, 8999, CA2007
