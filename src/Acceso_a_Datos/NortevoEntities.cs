/*
 * Entity Framework context that exposes one DbSet per entity and one stored-procedure call. The
 * model comes from mapping metadata named in the connection string, not from code. The pages shown
 * each create their own instance for every request.
 */
namespace Nortevo.Acceso_a_Datos
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public partial class NortevoEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string called NortevoEntities from the application's configuration
        /// file, and that string must carry the model metadata.
        /// </summary>
        public NortevoEntities()
            : base("name=NortevoEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throws whenever Entity Framework tries to build the model from code, so the context
            // works only with the designer-generated mapping.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Banner> Banner { get; set; }
        public virtual DbSet<CategoriaReporte> CategoriaReporte { get; set; }
        public virtual DbSet<Colaborador> Colaborador { get; set; }
        public virtual DbSet<Color> Color { get; set; }
        public virtual DbSet<RepoImagen> RepoImagen { get; set; }
        public virtual DbSet<Reporte> Reporte { get; set; }
        public virtual DbSet<CategoriaServicio> CategoriaServicio { get; set; }
        public virtual DbSet<Servicio> Servicio { get; set; }
        public virtual DbSet<ValorDeVariable> ValorDeVariable { get; set; }
        public virtual DbSet<VariableDeCosto> VariableDeCosto { get; set; }
        public virtual DbSet<Dashboard> Dashboard { get; set; }
        public virtual DbSet<IconoCategoriServicio> IconoCategoriServicio { get; set; }
        public virtual DbSet<CategoriaCurso> CategoriaCurso { get; set; }
        public virtual DbSet<Curso> Curso { get; set; }
        public virtual DbSet<HerramientaCurso> HerramientaCurso { get; set; }
        public virtual DbSet<sysdiagrams> sysdiagrams { get; set; }
    
        /// <summary>
        /// Runs the CalcularValor stored procedure through ObjectContext. A null argument becomes a
        /// typed int parameter with no value, so the procedure receives a database null. The
        /// returned int is the affected-row count that ExecuteFunction reports, not a price; the
        /// services page reads the price with its own SQL query.
        /// </summary>
        public virtual int CalcularValor(Nullable<int> id_valor, Nullable<int> id_variable)
        {
            var id_valorParameter = id_valor.HasValue ?
                new ObjectParameter("id_valor", id_valor) :
                new ObjectParameter("id_valor", typeof(int));
    
            var id_variableParameter = id_variable.HasValue ?
                new ObjectParameter("id_variable", id_variable) :
                new ObjectParameter("id_variable", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CalcularValor", id_valorParameter, id_variableParameter);
        }
    }
}
