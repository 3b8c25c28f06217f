// Funciones de cliente de los controles RalsaraHora, RalsaraNumerico y RalsaraTexto.
// Las llaman los manejadores que escribe ConfiguraTexto en cada control; las que no
// reciben el evento lo leen de window.event.

// Selecciona el contenido del campo al llegar el foco.
function Seleccionar(obj) {
    obj.select();
}

// Con Intro pasa el foco al siguiente campo del formulario que lo acepte, sin enviarlo.
function Intro(obj) {
    if (SinIntro(obj)) {
        var campos = obj.form.elements;
        for (var i = Array.prototype.indexOf.call(campos, obj) + 1; i < campos.length; i++) {
            campos[i].focus();
            if (document.activeElement == campos[i])
                return;
        }
    }
}

// Anula la tecla Intro para que no se envíe el formulario; devuelve si lo era.
function SinIntro(obj) {
    var evento = window.event;
    if (evento.key != "Enter")
        return false;
    evento.preventDefault();
    return true;
}

// Escribe una hora como la escribe el servidor: HH:MM o HH:MM:SS.
function EscribeHora(horas, minutos, segundos, conSegundos) {
    var dos = function (n) { return (n < 10 ? "0" : "") + n; };
    return dos(horas) + ":" + dos(minutos) + (conSegundos ? ":" + dos(segundos) : "");
}

// Con Intro en un campo de hora sin dígitos, escribe la hora actual.
function AutoHora(obj) {
    if (window.event.key == "Enter" && !/\d/.test(obj.value)) {
        var ahora = new Date();
        obj.value = EscribeHora(ahora.getHours(), ahora.getMinutes(), ahora.getSeconds(), obj.maxLength == 8);
    }
}

// Deja pasar solo dígitos y el caracter ':'.
function KeyHora(event) {
    if (event.key.length == 1 && !/[0-9:]/.test(event.key))
        event.preventDefault();
}

// Da a lo escrito el formato de hora ('HHMM' o 'HHMMSS'); si no es una hora, la máscara vacía.
function HoraFormat(event, formato) {
    var obj = event.target;
    var valor = obj.value.replace(/ /g, "");
    var partes = valor.split(":");
    if (partes.length == 1) {
        // Sin ':' se toman los dígitos de dos en dos desde el final: H(H), H(H)MM o H(H)MMSS.
        partes = [];
        while (valor.length > 2 && partes.length < 2) {
            partes.unshift(valor.slice(-2));
            valor = valor.slice(0, -2);
        }
        partes.unshift(valor);
    }
    var horas = Number(partes[0]), minutos = Number(partes[1] || 0), segundos = Number(partes[2] || 0);
    if (/\d/.test(obj.value) && partes.length <= 3 &&
        partes.every(function (parte) { return /^\d{0,2}$/.test(parte); }) &&
        horas < 24 && minutos < 60 && segundos < 60)
        obj.value = EscribeHora(horas, minutos, segundos, formato == "HHMMSS");
    else
        obj.value = formato == "HHMM" ? "  :  " : "  :  :  ";
}

// Deja pasar dígitos, '-' si se permiten negativos y ',' si hay decimales.
function KeyNumero(event, negativos, decimales) {
    var tecla = event.key;
    if (tecla.length == 1 && !/[0-9]/.test(tecla) && !(negativos && tecla == "-") && !(decimales && tecla == ","))
        event.preventDefault();
}

// Da al número el formato del servidor: numDecimales tras la ',' y '.' de miles si separadorMiles.
function NumeroFormatBusqueda(event, numDecimales, separadorMiles) {
    var obj = event.target;
    var valor = obj.value.trim();
    if (valor == "")
        return;
    var numero = Number(valor.replace(/\./g, "").replace(",", "."));
    if (isNaN(numero)) {
        obj.value = "";
        return;
    }
    var partes = numero.toFixed(numDecimales).split(".");
    if (separadorMiles)
        partes[0] = partes[0].replace(/\B(?=(\d{3})+$)/g, ".");
    obj.value = partes.join(",");
}

// El campo que pierde el foco vacío recibe un 0.
function Autocero() {
    var obj = window.event.target;
    if (obj.value == "")
        obj.value = "0";
}

// Quita los puntos de miles al llegar el foco.
function SinMiles(obj) {
    obj.value = obj.value.replace(/\./g, "");
}

// Pasa a mayúsculas el contenido del campo que pierde el foco.
function toUpper() {
    var obj = window.event.target;
    obj.value = obj.value.toUpperCase();
}
